// Stand-in for UnityEngine.Material (Unity engine): a plain holder of shader, textures and colour properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public Vector2 mainTextureOffset { get; set; }

        public void SetColor(string name, Color value) => colors[name] = value;

        /// <summary>The colour last set under that name; clear black when none was.</summary>
        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : Color.clear;

        public void SetTexture(string name, Texture value) => textures[name] = value;
    }
}
