/*
 * Holds the player's health as a plain object that reports changes and death through delegate
 * fields. Damage is rounded to multiples of the config's HealthStep before it is subtracted. Kill
 * drops health to zero, and InitForContinue restores full health for a continued run.
 */
using UnityEngine;
using UnityEngine.Events;

using H.Games.Rollercoaster.Gameplay.Common;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    public class PlayerHealthController : IContinueAware
    {
        public UnityAction<float> OnPlayerHealthUpdated;
        public UnityAction OnPlayerDied;
        
        private readonly PlayerHealthControllerConfig config;
        
        public PlayerHealthController(PlayerHealthControllerConfig config)
        {
            this.config = config;
            Health = config.MaxHealth;
        }

        public float MaxHealth => config.MaxHealth;
        
        public float Health { get; private set; }

        public void InitForContinue()
        {
            Health = config.MaxHealth;
            OnPlayerHealthUpdated?.Invoke(Health);
        }

        public void Kill()
        {
            // Acts only while the player is alive, so repeated kills do not repeat the events.
            if (Health > Mathf.Epsilon)
            {
                Health = 0.0f;
                OnPlayerHealthUpdated?.Invoke(Health);
                ProcessDeath();
            }
        }

        public void Damage(float damage)
        {
            if (Health > Mathf.Epsilon)
            {
                damage = GetNormalizedDamage(damage);
                if (damage > Mathf.Epsilon)
                {
                    Health -= damage;
                    OnPlayerHealthUpdated?.Invoke(Health);
                
                    // Death comes once less than one step of health remains, even if health is
                    // still above zero.
                    if (Health < config.HealthStep - Mathf.Epsilon)
                    {
                        ProcessDeath();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the smallest multiple of HealthStep that is not below damage minus one step.
        /// With a step of 1, damage 2.5 gives 2, damage 2 gives 1, and damage of 1 or less gives 0,
        /// in which case Damage does nothing.
        /// </summary>
        private float GetNormalizedDamage(float damage)
        {
            var normalizedDamage = 0.0f;
            while (normalizedDamage < damage - config.HealthStep)
            {
                normalizedDamage += config.HealthStep;
            }

            return normalizedDamage;
        }

        private void ProcessDeath()
        {
            OnPlayerDied?.Invoke();
        }
    }
}
