// Stand-in for UnityEngine.BoxCollider2D (Unity engine): a plain holder of its size.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; } = Vector2.one;
    }
}
