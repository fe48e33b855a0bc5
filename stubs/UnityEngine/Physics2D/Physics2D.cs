// Stand-in for UnityEngine.Physics2D (Unity engine): queries of a world with no simulated shapes, so nothing is found.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) => default;

        /// <summary>Fills no results and returns 0.</summary>
        public static int OverlapCircleNonAlloc(Vector2 point, float radius, Collider2D[] results, int layerMask) => 0;
    }
}
