/*
 * Describes a loop part: GetRandom draws start, end and join lengths, a radius and a stiffness
 * from five separate float ranges and pairs them with soft-currency and trigger group data in a
 * new LoopData. No draw depends on another, so any combination within the ranges can occur.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Currency;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Data.Parts;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Parts/Loop Config")]
    public class LoopConfig : PartConfig<LoopData>
    {
        [Header("Part Settings")]
        [SerializeField]
        private FloatRange startLength;

        [SerializeField]
        private FloatRange endLength;

        [SerializeField]
        private FloatRange joinLength;

        /// <summary>
        /// Radius is drawn on its own and is not tied to the lengths, so ranges that must fit
        /// together have to be authored so that every combination of draws still works.
        /// </summary>
        [SerializeField]
        private FloatRange radius;

        [SerializeField]
        private FloatRange stiffness;

        [Header("Soft Currency Settings")]
        [SerializeField]
        private ItemGroupSpawnConfig softCurrency;

        [Header("Triggers Settings")]
        [SerializeField]
        private ItemGroupSpawnConfig batsOnTriggers;

        [SerializeField]
        private ItemGroupSpawnConfig batsOffTriggers;

        public override LoopData GetRandom()
        {
            return new LoopData
            {
                StartLength = startLength.GetRandom(),
                EndLength = endLength.GetRandom(),
                JoinLength = joinLength.GetRandom(),
                Radius = radius.GetRandom(),
                Stiffness = stiffness.GetRandom(),
                CurrencyData = softCurrency.GetRandom(),
                BatsOnTriggerData = batsOnTriggers.GetRandom(),
                BatsOffTriggerData = batsOffTriggers.GetRandom()
            };
        }
    }
}
