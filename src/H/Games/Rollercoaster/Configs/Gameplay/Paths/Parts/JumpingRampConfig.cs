/*
 * Describes a jumping-ramp part: GetRandom draws a gap distance from a float range and builds a
 * left and a right ramp from two CornerConfig assets, then adds soft-currency and trigger group
 * data drawn from their spawn configs. Every value is drawn anew on each call.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Currency;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Segments;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Data.Parts;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Parts/Jumping Ramp Config")]
    public class JumpingRampConfig : PartConfig<JumpingRampData>
    {
        [Header("Part Settings")]
        [SerializeField]
        private FloatRange distance;

        [SerializeField]
        private CornerConfig leftRamp;

        /// <summary>
        /// Left and right ramps are drawn separately, so even when both fields reference the same
        /// CornerConfig asset the two ramps can differ in length, height and stiffness.
        /// </summary>
        [SerializeField]
        private CornerConfig rightRamp;

        [Header("Soft Currency Settings")]
        [SerializeField]
        private ItemGroupSpawnConfig softCurrency;

        [Header("Triggers Settings")]
        [SerializeField]
        private ItemGroupSpawnConfig batsOnTriggers;

        [SerializeField]
        private ItemGroupSpawnConfig batsOffTriggers;

        public override JumpingRampData GetRandom()
        {
            return new JumpingRampData
            {
                Distance = distance.GetRandom(),
                LeftRamp = leftRamp.GetRandom(),
                RightRamp = rightRamp.GetRandom(),
                CurrencyData = softCurrency.GetRandom(),
                BatsOnTriggerData = batsOnTriggers.GetRandom(),
                BatsOffTriggerData = batsOffTriggers.GetRandom()
            };
        }
    }
}
