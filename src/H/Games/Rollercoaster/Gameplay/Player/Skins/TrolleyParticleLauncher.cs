/*
 * Runs the same per-frame trolley state choice as TrolleyAnimator, but plays particle systems on
 * state changes instead of driving an Animator. Each change is matched against configured from-to
 * transitions, and each matching entry plays its listed particle systems by index.
 */
using H.Games.Rollercoaster.Gameplay.Common;

using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    public class TrolleyParticleLauncher : MonoBehaviour, INumberDependent, IPlayerBodyDependent, IGroundControllerDependent, IPlayerHealthDependent, IInputControllerDependent
    {
        [Header("Settings")]
        [SerializeField]
        private TrolleyParticleLauncherConfig config;
        
        [SerializeField]
        private ParticleSystem[] particleSystems;

        private TrolleyStateEnum state;

        private TrolleyStateEnum State
        {
            set
            {
                if (state != value)
                {
                    // Called before the field is overwritten, so the old state is still available
                    // as the start of the transition.
                    TryLaunchParticles(state, value);
                    state = value;
                }
            }
        }
        
        public int Number { private get; set; }
        public Rigidbody2D PlayerBody { private get; set; }
        public PlayerGroundController PlayerGroundController { private get; set; }
        public PlayerHealthController PlayerHealthController { private get; set; }
        public Inputs.InputController InputController { private get; set; }

        /// <summary>
        /// Each entry plays at most once per change, because break leaves its transition list after
        /// the first match; later entries are still checked. For example, an entry with a
        /// Flying-to-Running transition and indices 0 and 2 plays systems 0 and 2 when the trolley
        /// lands and keeps running.
        /// </summary>
        private void TryLaunchParticles(TrolleyStateEnum prevState, TrolleyStateEnum nextState)
        {
            foreach (var entry in config.Entries)
            {
                foreach (var transition in entry.LaunchOnTransitions)
                {
                    if (transition.From == prevState && transition.To == nextState)
                    {
                        foreach (var psIndex in entry.ParticleSystemIndicies)
                        {
                            // The indices refer to positions in the particleSystems array set in
                            // the inspector.
                            particleSystems[psIndex].Play();
                        }
                        break;
                    }
                }
            }
        }
        
        private void Update()
        {
            // Uses the same Number-based death threshold as TrolleyAnimator: with health 2,
            // trolleys numbered 2 and up are Dead.
            if (PlayerHealthController.Health < Number + 0.5f)
            {
                State = TrolleyStateEnum.Dead;
            }
            else if (PlayerGroundController.IsNearGround)
            {
                if (PlayerBody.velocity.magnitude < config.MaxIdleSpeed)
                {
                    State = TrolleyStateEnum.Idle;
                }
                else if (InputController.IsInputOn)
                {
                    State = TrolleyStateEnum.Accelerating;
                }
                else
                {
                    State = TrolleyStateEnum.Running;
                }
            }
            else
            {
                State = TrolleyStateEnum.Flying;
            }
        }
    }
}
