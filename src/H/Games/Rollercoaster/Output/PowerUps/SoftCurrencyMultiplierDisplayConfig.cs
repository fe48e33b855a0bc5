/*
 * Multiplier display settings: a format string filled with the multiplier at {0}, and the fade and
 * scale duration.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Power Ups/Soft Currency Multiplier Display")]
    public class SoftCurrencyMultiplierDisplayConfig : BaseConfig
    {
        public string MultiplierFormat;
        public float ShowDuration;
    }
}
