// Stand-in for UnityEngine.ContactPoint2D (Unity engine): one contact of a collision; settable by tests.
namespace UnityEngine
{
    public struct ContactPoint2D
    {
        public Vector2 normal { get; set; }
    }
}
