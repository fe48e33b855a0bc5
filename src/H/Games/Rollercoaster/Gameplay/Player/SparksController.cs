/*
 * Sets the emission rate of a group of particle systems every frame from the player's speed. A
 * show mode decides whether sparks may appear: always, only near the ground, or near the ground
 * while input is on. When they may appear, the speed is clamped to a range, turned into a fraction
 * of that range and mapped onto a rate range; otherwise the rate is set to zero.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    public class SparksController : MonoBehaviour
    {
        private enum ShowTypeEnum
        {
            Always,
            OnGround,
            WhenAccelerating
        }

        [Header("Settings")]
        [SerializeField] private ShowTypeEnum showType;
        [SerializeField] private FloatRange rateOverTime;
        [SerializeField] private FloatRange speedRange;

        [SerializeField] private ParticleSystem[] particleSystems;

        [Header("Dependencies")]
        [SerializeField] private PlayerController playerController;
        [SerializeField] private Rigidbody2D playerBody;
        [SerializeField] private GameContext gameContext;

        private void Update()
        {
            if (CanShow())
            {
                float speedValue = speedRange.Clamp(playerBody.velocity.magnitude);
                // Example: with speedRange Min 2 and Width 8, a clamped speed of 6 gives (6 - 2) /
                // 8 = 0.5, which is then passed to rateOverTime.Lerp.
                float speedRate = (speedValue - speedRange.Min) / speedRange.Width;
                float rateValue = rateOverTime.Lerp(speedRate);

                SetRateOverTime(rateValue);
            }
            else
            {
                SetRateOverTime(0);
            }
        }

        private bool CanShow()
        {
            switch (showType)
            {
                case ShowTypeEnum.OnGround:
                    return playerController.IsNearGround;
                case ShowTypeEnum.WhenAccelerating:
                    return playerController.IsNearGround && gameContext.InputController.IsInputOn;
                // Always falls through to here, as does any value not listed above.
                default:
                    return true;
            }
        }

        private void SetRateOverTime(float value)
        {
            foreach (var particleSystem in particleSystems)
            {
                // emission is a struct handle, but setting rateOverTime on this copy still changes
                // the particle system, so no write-back is needed.
                var emission = particleSystem.emission;
                emission.rateOverTime = value;
            }
        }
    }
}
