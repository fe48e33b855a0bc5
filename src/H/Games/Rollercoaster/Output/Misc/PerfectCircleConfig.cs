/*
 * Settings for the perfect-landing circle: tween duration, final uniform scale and final colour.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Misc/A Perfect Circle")]
    public class PerfectCircleConfig : BaseConfig
    {
        public float ShowDuration;
        public float TargetScale;
        public Color TargetColor;
    }
}
