// Stand-in for UnityEngine.TrailRenderer (Unity engine): a plain holder of its colours; no trail is drawn.
namespace UnityEngine
{
    public class TrailRenderer : Renderer
    {
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;

        /// <summary>Removes the trail's points; the stand-in keeps none.</summary>
        public void Clear()
        {
        }
    }
}
