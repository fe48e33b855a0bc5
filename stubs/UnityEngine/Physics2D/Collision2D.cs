// Stand-in for UnityEngine.Collision2D (Unity engine): collision details, built by tests that send OnCollisionEnter2D.
namespace UnityEngine
{
    public class Collision2D
    {
        /// <summary>The other object; settable so tests can build a collision.</summary>
        public GameObject gameObject { get; set; }
        public Transform transform => gameObject.transform;
        public ContactPoint2D[] contacts { get; set; } = new ContactPoint2D[0];
    }
}
