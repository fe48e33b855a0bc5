/*
 * Pairs a spawn probability with a list of group presets and builds spawn data from a randomly
 * chosen preset.
 */
using System;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability;
using H.Games.Rollercoaster.Gameplay.Currencies;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Currency
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Currency/Soft Currency Config")]
    public class ItemGroupSpawnConfig : BaseConfig
    {
        public ProbabilityConfig Probability;
        public ItemGroupPresetConfig[] Presets;

        #region Public API

        public ItemGroupSpawnData GetRandom()
        {
            // Integer Random.Range excludes the max, so every preset is equally likely. An empty
            // array makes the index throw.
            var preset = Presets[UnityEngine.Random.Range(0, Presets.Length)];

            // The arrays are assigned by reference, so the returned data shares them with the
            // preset asset.
            return new ItemGroupSpawnData
            {
                Probability = Probability.Probability,
                Positions = preset.Positions,
                AlignType = preset.AlignType,
                AlignXRanges = preset.AlignXRanges,
                AlignIntevalX = preset.AlignIntevalX,
                AlignYRanges = preset.AlignYRanges,
                AlignIntevalY = preset.AlignIntevalY,
                Presets = preset.Presets
            };
        }

        #endregion //Public API
    }
}
