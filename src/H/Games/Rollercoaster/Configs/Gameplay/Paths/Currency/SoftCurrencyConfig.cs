/*
 * Joins one probability config with a set of position presets and, on each request, returns new
 * soft-currency data pairing that probability with the positions of one randomly picked preset.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability;
using H.Games.Rollercoaster.Gameplay.Currencies;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Currency
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Gameplay/Paths/Currency/SoftCurrencyConfig")]
    public class SoftCurrencyConfig : BaseConfig
    {
        public ProbabilityConfig Probability;
        public SoftCurrencyPresetConfig[] Presets;

        public SoftCurrencyData GetRandom()
        {
            // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1
            // can be picked; the returned Positions refers to the preset's own array.
            return new SoftCurrencyData
            {
                Probability = Probability.Probability,
                Positions = Presets[Random.Range(0, Presets.Length)].Positions
            };
        }
    }
}
