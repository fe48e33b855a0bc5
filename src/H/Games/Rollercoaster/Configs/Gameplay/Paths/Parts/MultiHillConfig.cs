/*
 * Builds a chain of hills: GetRandom asks each referenced HillConfig for its own random HillData
 * and wraps the results, together with this part's own currency and trigger groups, in a
 * MultiHillData.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Currency;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Paths.Data.Parts;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Parts/Multi Hill Config")]
    public class MultiHillConfig : PartConfig<MultiHillData>
    {
        [Header("Part Settings")]
        [SerializeField]
        private HillConfig[] hillsConfig;

        [Header("Soft Currency Settings")]
        [SerializeField]
        private ItemGroupSpawnConfig softCurrency;

        [Header("Triggers Settings")]
        [SerializeField]
        private ItemGroupSpawnConfig batsOnTriggers;

        [SerializeField]
        private ItemGroupSpawnConfig batsOffTriggers;

        public override MultiHillData GetRandom()
        {
            // Hills keep the array order, and an empty array gives no hills. Listing the same
            // HillConfig twice gives two independent draws, and every nested hill also carries the
            // currency and trigger data of its own config besides the ones drawn below.
            var hillsData = new HillData[hillsConfig.Length];
            for (int i = 0; i < hillsConfig.Length; i++)
            {
                hillsData[i] = hillsConfig[i].GetRandom();
            }

            return new MultiHillData
            {
                Hills = hillsData,
                CurrencyData = softCurrency.GetRandom(),
                BatsOnTriggerData = batsOnTriggers.GetRandom(),
                BatsOffTriggerData = batsOffTriggers.GetRandom()
            };
        }
    }
}
