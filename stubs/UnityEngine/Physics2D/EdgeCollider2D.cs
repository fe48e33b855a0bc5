// Stand-in for UnityEngine.EdgeCollider2D (Unity engine): a plain holder of its points (copied in and out, as in Unity).
namespace UnityEngine
{
    public class EdgeCollider2D : Collider2D
    {
        private Vector2[] edgePoints = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        public Vector2[] points
        {
            get { return (Vector2[])edgePoints.Clone(); }
            set { edgePoints = (Vector2[])value.Clone(); }
        }

        public int pointCount => edgePoints.Length;
    }
}
