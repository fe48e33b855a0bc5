/*
 * Turns the cart's contacts with path and lava colliders into game events. Each FixedUpdate stores
 * the body's velocity. When a path collision arrives, the landing angle and speed are measured
 * from that stored motion from before the contact. Lava contact kills the player through the
 * shared health controller. When the shared ground controller reports that the cart has left the
 * ground, the landed flag is cleared and OnJumped is raised, which lets the next landing be
 * reported. GetPathDirection casts rays against the path layer to give other components the track
 * direction near the cart.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Extensions;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Utilities;

using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class PlayerController : MonoBehaviour
    {
        /// <summary>
        /// Raised when the ground controller reports that no path trigger overlaps the cart any
        /// more.
        /// </summary>
        public UnityAction OnJumped;
        /// <summary>
        /// The arguments are the unsigned angle in degrees (0 to 180) between the path tangent and
        /// the pre-contact velocity, then the magnitude of that velocity.
        /// </summary>
        public UnityAction<float, float> OnLanded;
        
        /// <summary>
        /// Turning a contact normal by this many degrees gives the path tangent; the velocity-based
        /// ray directions use this value and its negation.
        /// </summary>
        private const float PathDirectionRotation = -90.0f;
    
        [Header("Settings")] 
        [SerializeField]
        private float groundDistance;
        
        [Header("Dependencies")]
        [SerializeField] 
        private GameContext gameContext;
        
        private PlayerHealthController healthController;
        private PlayerGroundController groundController;
        private Collider2D playerCollider;
        private Rigidbody2D rigidBody;
        private Vector2 prevVelocity;
        private Vector2 pathDirection;
        /// <summary>
        /// Lets only the first path collision after leaving the ground be reported; it is cleared
        /// only when the ground state turns false.
        /// </summary>
        private bool landed;

        public bool IsNearGround => groundController.IsNearGround;
        
        private void Awake()
        {
            rigidBody = GetComponent<Rigidbody2D>();
            // Both controllers come from the shared GameContext, so this component, the mediator
            // and the landing logic all see the same instances; Awake runs before OnEnable, which
            // needs groundController.
            healthController = gameContext.PlayerHealthController;
            groundController = gameContext.PlayerGroundController;
        }

        private void OnEnable()
        {
            groundController.OnStateChanged += HandleGroundStateChanged;
        }
        
        private void OnDisable()
        {
            if (groundController != null)
            {
                groundController.OnStateChanged -= HandleGroundStateChanged;
            }
        }

        private void HandleGroundStateChanged(bool isNearGround)
        {
            // Only the change to airborne matters here; coming back near the ground is handled by
            // the collision callback.
            if (!isNearGround)
            {
                landed = false;
                OnJumped?.Invoke();
            }
        }

        private void OnCollisionEnter2D(Collision2D other)
        {
            if (other.gameObject.CompareTag(TagsManager.Lava))
            {
                Destroy();
                return;
            }

            // contacts may be empty, so the length check protects the index below.
            if (other.gameObject.CompareTag(TagsManager.Path) && !landed && other.contacts.Length > 0)
            {
                landed = true;

                // The first contact's normal, turned by -90 degrees, stands for the track
                // direction at the landing point.
                pathDirection = other.contacts[0].normal.GetRotated(PathDirectionRotation);

                // prevVelocity comes from the last FixedUpdate, before the physics step that
                // produced this contact, so it reflects the approach and not the motion after the
                // impact.
                var angle = Vector2.Angle(pathDirection, prevVelocity);
                OnLanded?.Invoke(angle, prevVelocity.magnitude);
            }
        }

        /// <summary>
        /// Copied every physics step so that OnCollisionEnter2D can read it.
        /// </summary>
        private void FixedUpdate()
        {
            prevVelocity.x = rigidBody.velocity.x;
            prevVelocity.y = rigidBody.velocity.y;
        }

        private void Destroy()
        {
            healthController.Kill();
        }

        public Vector2 GetPathDirection()
        {
            // Tries the ray on the underside relative to motion first. A zero vector means no path
            // within groundDistance, so the opposite side is tried next, and that can still return
            // zero.
            var direction = GetPathDirection(GetPlayerDownVector());
            if (direction.magnitude > MathUtils.Epsilon)
            {
                return direction;
            }

            return GetPathDirection(GetPlayerUpVector());
        }
        
        private Vector2 GetPathDirection(Vector2 checkDirection)
        {
            var normal = GetPathNormal(checkDirection);
            if (normal != Vector2.zero)
            {
                // Rotation by -π/2: with cos about 0 and sin -1 this maps (x, y) to about (y, -x),
                // so a flat-ground normal (0, 1) becomes (1, 0), pointing right.
                var angle = -Mathf.PI / 2;
                var cos = Mathf.Cos( angle );
                var sin = Mathf.Sin( angle );

                var x = normal.x;
                var y = normal.y;
                
                normal.x = cos * x - sin * y;
                normal.y = sin * x + cos * y;

                return normal;
            }

            return Vector2.zero;
        }

        private Vector2 GetPathNormal(Vector2 vector)
        {
            // Turns the layer index into a bit mask so the ray hits only the path layer.
            var mask = 1 << LayersManager.Path;
            var hit = Physics2D.Raycast(transform.position, vector, groundDistance, mask);
            if (hit.collider != null)
            {
                return hit.normal;
            }

            return Vector2.zero;
        }

        private Vector2 GetPlayerDownVector()
        {
            var velocity = rigidBody.velocity;
            // The ray is perpendicular to motion. Mirroring the turn for leftward motion keeps it
            // on the same side, so velocities (1, 0) and (-1, 0) give the same vector. With no
            // horizontal motion it falls back to world down.
            if (velocity.x > Mathf.Epsilon)
            {
                return velocity.GetRotated(PathDirectionRotation).normalized;
            }
            else if (velocity.x < -Mathf.Epsilon)
            {
                return velocity.GetRotated(-PathDirectionRotation).normalized;
            }
            else
            {
                return Vector2.down;
            }
        }
        
        /// <summary>
        /// Gives the exact opposite of GetPlayerDownVector in every case; it is used as the
        /// fallback ray.
        /// </summary>
        private Vector2 GetPlayerUpVector()
        {
            var velocity = rigidBody.velocity;
            if (velocity.x > Mathf.Epsilon)
            {
                return velocity.GetRotated(-PathDirectionRotation).normalized;
            }
            else if (velocity.x < -Mathf.Epsilon)
            {
                return velocity.GetRotated(PathDirectionRotation).normalized;
            }
            else
            {
                return Vector2.up;
            }
        }
    }
}
