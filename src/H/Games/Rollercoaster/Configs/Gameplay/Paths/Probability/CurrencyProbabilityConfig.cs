/*
 * A probability config whose range is scaled by the game custom config's currency probability
 * ratio in Init and scaled back in Reset. The initialized flag makes repeated Init calls scale
 * only once and lets Reset undo only a scaling that was applied.
 */
using CalsaLio.API;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Probability/Currency Probability Config")]
    public class CurrencyProbabilityConfig : ProbabilityConfig
    {
        private bool initialized;

        public void Init()
        {
            if (initialized == false)
            {
                initialized = true;

                var customConfig = HApi.Utils.GetConfig<GameCustomConfig>();
                Probability.Multiply(customConfig.CurrencyProbabilityRatio);
            }
        }

        public void Reset()
        {
            if (initialized)
            {
                initialized = false;

                // The ratio is read again here, so the range returns to its earlier values only if
                // the ratio is unchanged since Init.
                var customConfig = HApi.Utils.GetConfig<GameCustomConfig>();
                Probability.Multiply(1f / customConfig.CurrencyProbabilityRatio);
            }
        }
    }
}
