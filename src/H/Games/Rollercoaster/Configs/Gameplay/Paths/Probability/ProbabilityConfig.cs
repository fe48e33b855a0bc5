/*
 * Holds the probability range that path parts evaluate through PartConfig.GetProbability;
 * CurrencyProbabilityConfig scales it in place.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Probability/Probability Config")]
    public class ProbabilityConfig : BaseConfig
    {
        public ExtendedFloatRange Probability;
    }
}
