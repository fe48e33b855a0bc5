/*
 * Drives the emission rate of a set of trolley particle systems every frame. Update checks the
 * conditions chosen in TrolleyParticlesConfig: input, speed against MaxIdleSpeed, ground contact,
 * alive or dead, and pause. If all pass, the rate follows body speed; otherwise it is zero. Number
 * and the body, ground, health and input references are set from outside through the dependency
 * interfaces. They are read without checks, so they must be set before the first Update.
 */
using System.ComponentModel;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.Player.Skins;
using H.Games.Rollercoaster.Inputs;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    public class TrolleyParticles : MonoBehaviour, INumberDependent, IPlayerBodyDependent, IGroundControllerDependent, IPlayerHealthDependent, IInputControllerDependent
    {
        [Header("Settings")]
        [SerializeField]
        private TrolleyParticlesConfig config;

        [SerializeField]
        private ParticleSystem[] particleSystems;

        /// <summary>
        /// Always is the first member, value 0, so a new config field defaults to it; the same
        /// holds for the other three enums.
        /// </summary>
        public enum AccelerationTypeEnum
        {
            Always,
            Accelerating,
            NotAccelerating,
        }

        public enum RunningTypeEnum
        {
            Always,
            Idle,
            Running,
        }

        public enum MovementTypeEnum
        {
            Always,
            OnGround,
            InTheAir,
        }

        public enum LifeStatusTypeEnum
        {
            Always,
            WhenAlive,
            WhenDead,
        }

        public int Number { private get; set; }

        public Rigidbody2D PlayerBody { private get; set; }

        public PlayerGroundController PlayerGroundController { private get; set; }

        public PlayerHealthController PlayerHealthController { private get; set; }

        public InputController InputController { private get; set; }

        private void Update()
        {
            if (CanShow())
            {
                // Reached while paused only when ShowWhenPaused is set, because CanShowWhenPaused
                // otherwise fails first.
                if (Time.timeScale > Mathf.Epsilon)
                {
                    // The speed passes through SpeedRange.Clamp and GetLerp, and the resulting t
                    // is handed to RateOverTime.Lerp.
                    float speed = config.SpeedRange.Clamp(PlayerBody.velocity.magnitude);
                    float t = config.SpeedRange.GetLerp(speed);
                    float rateOverTime = config.RateOverTime.Lerp(t);
                    SetRateOverTime(rateOverTime);
                }
                else
                {
                    // While paused with ShowWhenPaused on, the rate holds at RateOverTime.Min
                    // instead of following speed.
                    SetRateOverTime(config.RateOverTime.Min);
                }
            }
            else
            {
                SetRateOverTime(0f);
            }
        }

        private bool CanShow()
        {
            // The conditions short-circuit, so once one fails the later checks are not evaluated.
            return CanShowForAccelerationType() &&
                CanShowForRunningType() &&
                CanShowForMovementType() &&
                CanShowForLifeStatus() &&
                CanShowWhenPaused();
        }

        private bool CanShowForAccelerationType()
        {
            switch (config.AccelerationType)
            {
                case AccelerationTypeEnum.Always:
                    return true;

                case AccelerationTypeEnum.Accelerating:
                    return InputController.IsInputOn;

                case AccelerationTypeEnum.NotAccelerating:
                    return !InputController.IsInputOn;

                // Unknown enum values, such as a cast integer, throw instead of falling back to
                // showing.
                default:
                    throw new InvalidEnumArgumentException($"Not supported acceleration type: {config.AccelerationType}.");
            }
        }

        private bool CanShowForRunningType()
        {
            switch (config.RunningType)
            {
                case RunningTypeEnum.Always:
                    return true;

                case RunningTypeEnum.Idle:
                    // A speed exactly equal to MaxIdleSpeed passes neither Idle nor Running.
                    return PlayerBody.velocity.magnitude < config.MaxIdleSpeed;

                case RunningTypeEnum.Running:
                    return PlayerBody.velocity.magnitude > config.MaxIdleSpeed;

                default:
                    throw new InvalidEnumArgumentException($"Not supported running type: {config.RunningType}.");
            }
        }

        private bool CanShowForMovementType()
        {
            switch (config.MovementType)
            {
                case MovementTypeEnum.Always:
                    return true;

                case MovementTypeEnum.OnGround:
                    return PlayerGroundController.IsNearGround;

                case MovementTypeEnum.InTheAir:
                    return !PlayerGroundController.IsNearGround;

                default:
                    throw new InvalidEnumArgumentException($"Not supported movement type: {config.MovementType}.");
            }
        }

        private bool CanShowForLifeStatus()
        {
            switch (config.LifeStatusType)
            {
                case LifeStatusTypeEnum.WhenAlive:
                    // The threshold sits halfway above Number. With Number 2, health 3 counts as
                    // alive and health 2 as dead; health of exactly 2.5 matches neither.
                    return PlayerHealthController.Health > Number + 0.5f;

                case LifeStatusTypeEnum.WhenDead:
                    return PlayerHealthController.Health < Number + 0.5f;

                case LifeStatusTypeEnum.Always:
                    return true;

                default:
                    throw new InvalidEnumArgumentException($"Not supported life status type: {config.LifeStatusType}.");
            }
        }

        private bool CanShowWhenPaused()
        {
            return config.ShowWhenPaused || Time.timeScale > Mathf.Epsilon;
        }

        private void SetRateOverTime(float value)
        {
            foreach (var particleSystem in particleSystems)
            {
                // The module is fetched per system and assigned in place; the struct forwards the
                // new rate to that system.
                ParticleSystem.EmissionModule emission = particleSystem.emission;
                emission.rateOverTime = value;
            }
        }
    }
}
