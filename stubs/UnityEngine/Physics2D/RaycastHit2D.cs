// Stand-in for UnityEngine.RaycastHit2D (Unity engine): a ray's hit; the default is "no hit" (null collider).
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; }
        public Vector2 normal { get; }
    }
}
