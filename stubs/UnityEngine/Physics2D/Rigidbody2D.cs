// Stand-in for UnityEngine.Rigidbody2D (Unity engine): a plain holder of body state; no simulation moves it.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;

        /// <summary>The body's place is its object's position (z kept).</summary>
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        /// <summary>Applies the force over one physics step to a body of mass 1: velocity += force * fixedDeltaTime.</summary>
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;

        public void WakeUp()
        {
        }
    }
}
