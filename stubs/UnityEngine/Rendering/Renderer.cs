// Stand-in for UnityEngine.Renderer (Unity engine): a plain holder of its enabled flag and material.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material ownMaterial;

        public bool enabled { get; set; } = true;

        /// <summary>The renderer's own material, made blank on first read.</summary>
        public Material material
        {
            get => ownMaterial ?? (ownMaterial = new Material());
            set => ownMaterial = value;
        }
    }
}
