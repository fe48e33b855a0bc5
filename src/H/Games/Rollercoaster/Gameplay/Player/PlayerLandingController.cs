/*
 * Sorts each landing reported by PlayerController into perfect, simple or crash. OnJumped stores
 * the real time of takeoff. OnLanded then checks flight length and landing angle. If the landing
 * is not perfect, damage is computed from angle and speed, and any positive damage goes to the
 * shared health controller before OnCrashed is raised.
 */
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Common;

using CalsaLio.API;

using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class PlayerLandingController : MonoBehaviour, IContinueAware
    {
        public UnityAction OnSimpleLanded;
        public UnityAction OnPerfectLanded;
        public UnityAction<float> OnCrashed;
        
        [Header("Perfect Landing Settings")]
        [SerializeField]
        private float maxPerfectLandingAngle;
        
        [SerializeField]
        private float minPerfectFlightDuration;
    
        [Header("Dependencies")] 
        [SerializeField]
        private GameContext gameContext;
        
        [SerializeField]
        private PlayerController playerController;

        private PlayerHealthController playerHealthController;
        private GameCustomConfig config;

        /// <summary>
        /// A negative value means no takeoff has been recorded since start or the last continue,
        /// which rules out a perfect landing.
        /// </summary>
        private float jumpTime = -1.0f;

        private void Awake()
        {
            config = HApi.Utils.GetConfig<GameCustomConfig>();
            playerHealthController = gameContext.PlayerHealthController;
        }

        private void OnEnable()
        {
            playerController.OnJumped += ProcessJumped;
            playerController.OnLanded += ProcessLanded;
        }

        private void OnDisable()
        {
            if (playerController != null)
            {
                playerController.OnJumped -= ProcessJumped;
                playerController.OnLanded -= ProcessLanded;
            }
        }

        private void ProcessJumped()
        {
            // Uses real time since startup, which Time.timeScale does not affect.
            jumpTime = Time.realtimeSinceStartup;
        }

        private void ProcessLanded(float angle, float velocity)
        {
            if (IsPerfectLanding(angle))
            {
                OnPerfectLanded?.Invoke();
            }
            else
            {
                var damage = GetDamage(angle, velocity);
                // Damage at or below Mathf.Epsilon counts as a simple landing.
                if (damage > Mathf.Epsilon)
                {
                    playerHealthController.Damage(damage);
                    OnCrashed?.Invoke(damage);
                }
                else
                {
                    OnSimpleLanded?.Invoke();
                }
            }
        }

        /// <summary>
        /// Both comparisons are strict. With a 1 s minimum and a 20 degree maximum, a 1.5 s flight
        /// landing at 10 degrees is perfect, but one landing at exactly 20 degrees is not.
        /// </summary>
        private bool IsPerfectLanding(float angle)
        {
            if (jumpTime < 0.0f)
            {
                return false;
            }

            return Time.realtimeSinceStartup - jumpTime > minPerfectFlightDuration && angle < maxPerfectLandingAngle;
        }

        /// <summary>
        /// Angle and speed are each mapped through a lookup in the game config and the results are
        /// multiplied, so a zero from either lookup means no damage; for example, 0.5 and 4 give 2.
        /// </summary>
        private float GetDamage(float angle, float velocity)
        {
            var damageFromAngle = config.CrashAngleToDamage.GetValue(angle);
            var damageFromVelocity = config.CrashVelocityToDamage.GetValue(velocity);
            var damage = damageFromAngle * damageFromVelocity;
            
            return damage;
        }

        public void InitForContinue()
        {
            // Forgets the last takeoff so the first landing after continuing cannot be perfect.
            jumpTime = -1.0f;
        }
    }
}
