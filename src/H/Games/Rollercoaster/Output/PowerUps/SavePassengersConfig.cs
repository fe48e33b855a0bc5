/*
 * Save-passengers popup text, a format string whose {0} receives the rounded save percent.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Power Ups/Save Passengers")]
    public class SavePassengersConfig : BaseConfig
    {
        public string Description;
    }
}
