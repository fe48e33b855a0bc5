// Stand-in for UnityEngine.SpriteRenderer (Unity engine): a plain holder of sprite and colour.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
