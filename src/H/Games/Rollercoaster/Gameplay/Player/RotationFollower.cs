/*
 * Rotates this object to face a target each frame. When the config turns off rotation control and
 * the body moves faster than MaxIdleSpeed, it instead spins by speed times RotationSpeedRatio
 * degrees per frame, clockwise when moving right. It follows the rotation rules of
 * PlayerViewController but without the velocity fallback.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    public class RotationFollower : MonoBehaviour
    {
        [SerializeField]
        private PlayerViewConfig config;

        [SerializeField]
        private Transform target;
        
        [SerializeField]
        private Rigidbody2D playerBody;

        private void Update()
        {
            if (!config.ControlRotationWhenRunning)
            {
                if (playerBody.velocity.magnitude > config.MaxIdleSpeed)
                {
                    transform.Rotate(0, 0, playerBody.velocity.magnitude * config.RotationSpeedRatio * -Mathf.Sign(playerBody.velocity.x));
                    return;
                }
            }

            var direction = target.position - transform.position;
            var angle = Mathf.Atan2(direction.y, direction.x);
            transform.rotation = Quaternion.Euler(0, 0, angle * Mathf.Rad2Deg);
        }
    }
}
