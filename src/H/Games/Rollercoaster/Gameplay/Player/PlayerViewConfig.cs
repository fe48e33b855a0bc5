/*
 * Settings for the cart's visual rotation: spin rate per unit of speed, length of the upside-down
 * ray, the length below which a direction counts as zero, the idle speed threshold, and whether
 * rotation follows the track or spins freely.
 */
using UnityEngine;

using H.Games.Rollercoaster.Configs.Common;

namespace H.Games.Rollercoaster.Gameplay.Player
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Player/Player View")]
    public class PlayerViewConfig : BaseConfig
    {
        public float RotationSpeedRatio;
        public float CheckPathDistance = 3.0f;
        public float CheckPathEpsilon = 0.001f;
        public float MaxIdleSpeed = 0.1f;
        public bool ControlRotationWhenRunning = true;
    }
}
