/*
 * Tunable magnet settings: how far collectibles are detected and how strongly they are pulled in.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Config {
    [CreateAssetMenu(menuName = "Dorrania/Magnet/MagnetConfig", fileName = "Magnet Config")]
    public class MagnetConfig : BaseConfig {
        public float PullRadius;
        public float Force;
    }
}
