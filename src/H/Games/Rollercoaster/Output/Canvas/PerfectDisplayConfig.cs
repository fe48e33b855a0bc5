/*
 * Tuning asset for PerfectDisplay: the delay and length of the tween, its end colour and scale,
 * and the ranges for the random anchored x and y and the z tilt in degrees.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Canvas
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Canvas/Perfect Display Config")]
    public class PerfectDisplayConfig : BaseConfig
    {
        public float Delay;
        public float Duration;
        public Color EndColor;
        public Vector3 EndScale;
        public FloatRange PositionRangeX;
        public FloatRange PositionRangeY;
        public FloatRange AngleRange;
    }
}
