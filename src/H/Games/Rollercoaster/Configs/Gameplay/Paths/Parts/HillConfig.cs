/*
 * Describes a hill path part whose random draw yields a HillData: a fixed offset, one SlopeData
 * per configured slope, the border flag inherited from PartConfig, and soft-currency and two
 * trigger groups drawn from their spawn configs. Each GetRandom call draws fresh values, so two
 * calls on one asset give independent hills.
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
    [CreateAssetMenu(menuName = "Dorrania/Paths/Parts/Hill Config")]
    public class HillConfig : PartConfig<HillData>
    {
        [Header("Part Settings")]
        [SerializeField]
        private Vector3 offset;

        /// <summary>
        /// Slopes are drawn in array order, so slope data i always comes from slopes[i]; an empty
        /// array yields a hill with no slopes.
        /// </summary>
        [SerializeField]
        private SlopeConfig[] slopes;

        [Header("Soft Currency Settings")]
        [SerializeField]
        private ItemGroupSpawnConfig softCurrency;

        [Header("Triggers Settings")]
        [SerializeField]
        private ItemGroupSpawnConfig batsOnTriggers;

        [SerializeField]
        private ItemGroupSpawnConfig batsOffTriggers;

        public override HillData GetRandom()
        {
            var slopesData = new SlopeData[slopes.Length];
            for (int i = 0; i < slopes.Length; i++)
            {
                slopesData[i] = slopes[i].GetRandom();
            }

            // Offset is copied as authored and is not drawn from a range, unlike the slopes.
            return new HillData
            {
                Offset = offset,
                Slopes = slopesData,
                Border = border,
                CurrencyData = softCurrency.GetRandom(),
                BatsOnTriggerData = batsOnTriggers.GetRandom(),
                BatsOffTriggerData = batsOffTriggers.GetRandom()
            };
        }
    }
}
