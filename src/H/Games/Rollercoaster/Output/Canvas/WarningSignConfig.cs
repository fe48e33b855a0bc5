/*
 * Tuning for WarningSign: the world y treated as lava, the x look-ahead, the seconds a change must
 * last, and the seconds for each fade half.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Canvas
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Canvas/Warning Sign")]
    public class WarningSignConfig : BaseConfig
    {
        public float LavaHeight;
        public float OffsetX;
        public float MinLavaDuration;
        public float FadeDuration;
    }
}
