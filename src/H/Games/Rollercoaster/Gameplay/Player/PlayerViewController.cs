/*
 * Rotates the cart sprite each frame and answers whether the cart is running upside down. The
 * rotation either spins freely with speed, faces a follow target, or lines up with the velocity or
 * track direction. Which mode applies depends on the active config and on whether a follow target
 * is set.
 */
using UnityEngine;

using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Utilities;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    public class PlayerViewController : MonoBehaviour
    {
        [Header("Settings")] 
        public PlayerViewConfig config;

        [Header("Dependencies")] 
        [SerializeField]
        private Rigidbody2D playerBody;

        [SerializeField]
        private PlayerController playerController;
        
        [SerializeField]
        private Transform followTarget;
        private SpriteRenderer spriteRenderer;

        private PlayerViewConfig currentConfig;
        
        private readonly Vector2 moveDirection = Vector2.right;

        /// <summary>
        /// Setting null returns to the inspector config; the setter can run before Start, which
        /// fills in the config only if it is still unset.
        /// </summary>
        public PlayerViewConfig Config
        {
            set => currentConfig = value != null ? value : config;
        }

        private void Start()
        {
            if (currentConfig == null)
            {
                currentConfig = config;
            }
        }

        private void Update()
        {
            // Free spin turns the sprite by speed times RotationSpeedRatio degrees each frame,
            // with a negative (clockwise) z angle when moving right; below MaxIdleSpeed it falls
            // through to the aligned modes.
            if (!currentConfig.ControlRotationWhenRunning)
            {
                if (playerBody.velocity.magnitude > currentConfig.MaxIdleSpeed)
                {
                    transform.Rotate(0, 0, playerBody.velocity.magnitude * currentConfig.RotationSpeedRatio * -Mathf.Sign(playerBody.velocity.x));
                    return;
                }
            }
            
            if (followTarget != null)
            {
                var direction = followTarget.position - transform.position;
                var angle = Mathf.Atan2(direction.y, direction.x);
                transform.rotation = Quaternion.Euler(0, 0, angle * Mathf.Rad2Deg);
            }
            else
            {
                var velocity = playerBody.velocity;
                // For zero or leftward horizontal motion the track tangent is used instead of the
                // velocity. If that is too short, the velocity is used again, and if both are too
                // short, the default right direction gives zero rotation.
                if (velocity.x < Mathf.Epsilon)
                {
                    velocity = playerController.GetPathDirection();
                }

                if (velocity.magnitude < currentConfig.CheckPathEpsilon)
                {
                    velocity = playerBody.velocity;
                }

                if (velocity.magnitude < currentConfig.CheckPathEpsilon)
                {
                    velocity = moveDirection;
                }

                // Signed angle from the right direction, in the range -180 to 180 degrees; for
                // example, velocity (0, 1) gives 90.
                var angle = Vector2.SignedAngle(moveDirection, velocity);
                transform.rotation = Quaternion.Euler(0, 0, angle);
            }
        }

        public bool IsUpSideDown()
        {
            // Upside down means moving left while path-layer geometry lies within
            // CheckPathDistance straight above in world space.
            return playerBody.velocity.x < -Mathf.Epsilon && GetPathAbovePlayer() != null;
        }

        private Collider2D GetPathAbovePlayer()
        {
            var mask = 1 << LayersManager.Path;
            var hit = Physics2D.Raycast(transform.position, Vector2.up, currentConfig.CheckPathDistance, mask);
            
            return hit.collider;
        }
    }
}
