/*
 * Drop settings for PassengerView: DropDuration is shared by all three tweens, HeightCurve eases
 * the vertical move, and RotationRange bounds the random spin angle.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Passengers
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Passengers/Passenger")]
    public class PassengerConfig : BaseConfig
    {
        public float DropDuration;

        public AnimationCurve HeightCurve;

        public FloatRange RotationRange;
    }
}
