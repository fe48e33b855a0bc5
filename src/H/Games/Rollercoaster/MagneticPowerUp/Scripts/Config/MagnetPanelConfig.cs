/*
 * Default texts for the magnet panel, in trial and expired pairs for the title, the description
 * and the button.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Config {
    [CreateAssetMenu(menuName = "Dorrania/Magnet/MagnetPanelConfig", fileName = "Magnet Panel Config")]
    public class MagnetPanelConfig : ScriptableObject {
        public string trialTitle = "Magic Magnet";
        public string trialExpiredTitle = "Free Magnet expired :(";
        public string trialDescription = "Magnet attracts coins. It's such a cool thing!";
        public string trialExpiredDescription = "Liked it? You can have it forever!";
        public string trialButtonText = "Try it for free!";
        /// <summary>
        /// The {0} is a format placeholder that a caller fills in.
        /// </summary>
        public string trialExpiredButtonText = "Buy for {0}";
    }
}
