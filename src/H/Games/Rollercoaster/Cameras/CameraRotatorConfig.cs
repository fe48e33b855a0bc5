/*
 * Asset holding a challenge's camera roll settings: target angle range, one-frame start angle,
 * change interval, tolerance and Dutch speed.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Cameras
{
    [CreateAssetMenu(menuName = "Dorrania/Cameras/Camera Rotator Config")]
    public class CameraRotatorConfig : ScriptableObject
    {
        public FloatRange TargetAngleRange;
        public float StartAngle;
        public float UpdateAngleInterval;
        public float MinUpdateAngleDiff;
        public float RotationSpeed;
    }
}
