/*
 * Drives the cart's Rigidbody2D on each physics step. While input is held, it pushes along the
 * track when the cart is near the ground, or pushes in the fly-down direction when it is airborne,
 * and then it caps the speed. Ground state comes from the shared ground controller, track
 * direction from PlayerController, and the upside-down check from PlayerViewController.
 */
using UnityEngine;
using UnityEngine.Events;

using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Inputs;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class PlayerMovementController : MonoBehaviour
    {
        public UnityAction OnGroundForceApplied;
        public UnityAction OnFlyDownForceApplied;
        
        [Header("Settings")]
        public PlayerMovementConfig Config;
        
        [Header("Dependencies")]
        [SerializeField] 
        private PlayerController playerController;
        
        [SerializeField]
        private GameContext gameContext;

        [SerializeField]
        private PlayerViewController playerViewController;

        private InputController inputController;
        private PlayerGroundController playerGroundController;
        private AccelerationPowerUpController accelerationPowerUpController;

        [Header("State")]
        public bool Boosted;

        private Rigidbody2D rigidBody;
        
        private void Awake()
        {
            rigidBody = GetComponent<Rigidbody2D>();

            inputController = gameContext.InputController;
            playerGroundController = gameContext.PlayerGroundController;
            accelerationPowerUpController = gameContext.AccelerationPowerUpController;
        }

        public void ApplyForce()
        {
            if (playerGroundController.IsNearGround)
            {
                // GetPathDirection can return a zero vector when no track is in range, and then no
                // force results.
                ApplyForce(playerController.GetPathDirection(), GetMoveForce());
                OnGroundForceApplied?.Invoke();
            }
            else 
            {
                // The airborne push applies only when the cart is not moving left under a track,
                // is not boosted, and is below ForceHeightLimit.
                if (!playerViewController.IsUpSideDown() && !Boosted)
                {
                    if (rigidBody.position.y < Config.ForceHeightLimit)
                    {
                        var speed = rigidBody.velocity.magnitude;
                        ApplyForce(Config.FlyDownDirection, Config.FlyDownForce);
                        rigidBody.velocity = rigidBody.velocity.normalized * speed;
                        OnFlyDownForceApplied?.Invoke();
                    }
                }
            }
        }

        private void ApplyForce(Vector2 direction, float force)
        {
            // Scaled by Time.deltaTime, which inside FixedUpdate equals the fixed time step.
            rigidBody.AddForce(direction * force * Time.deltaTime);
        }

        private float GetMoveForce()
        {
            // Because ?: has lower precedence than *, only MoveForce is scaled by the power-up's
            // AccelerationRatio; BoostForce is used as it is.
            return Boosted ? Config.BoostForce : Config.MoveForce * accelerationPowerUpController.AccelerationRatio;
        }

        private void FixedUpdate()
        {
            if (inputController.IsInputOn)
            {
                ApplyForce();
            }
            
            // Runs whether or not input is on, so the cap also holds while coasting.
            ClampVelocity();
        }

        private void ClampVelocity()
        {
            var maxVelocity = Boosted ? Config.MaxBoostedVelocity : Config.MaxMoveVelocity;
            if (rigidBody.velocity.magnitude > maxVelocity)
            {
                // Keeps the direction and scales the speed down to the cap; for example, with a
                // cap of 10, velocity (12, 16) of magnitude 20 becomes (6, 8).
                rigidBody.velocity = rigidBody.velocity.normalized * maxVelocity;
            }
        }
    }
}
