// Stand-in for UnityEngine.CircleCollider2D (Unity engine): a plain holder of its radius.
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius { get; } = 0.5f;
    }
}
