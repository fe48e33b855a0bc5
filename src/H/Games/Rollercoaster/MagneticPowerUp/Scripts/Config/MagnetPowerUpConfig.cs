/*
 * Remotely supplied switches, purchase id and trial limits that MagnetPowerUpController reads to
 * decide trial and button state.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Config {
    [CreateAssetMenu(menuName = "Dorrania/Magnet/Magnet Power Up")]
    public class MagnetPowerUpConfig : RemoteConfig {
        [Header("General")]
        public bool Enabled;
        public bool HideButtonOnTrial;

        [Header("IAP")]
        public string PurchaseId;

        [Header("Trial")]
        public int GamesBeforeTrialMagnet;
        /// <summary>
        /// Zero or less turns this limit off, and the same holds for CoinsWithTrialMagnet.
        /// </summary>
        public int GamesWithTrialMagnet;
        public int CoinsWithTrialMagnet;
    }
}
