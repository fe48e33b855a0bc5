/*
 * Asset holding the sprite used as the magnet button's active icon.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View {
    [CreateAssetMenu(menuName = "Dorrania/Output/Power Ups/Magnet Button View Config")]
    public class MagnetButtonViewConfig : ScriptableObject {
        public Sprite ActiveIcon;
    }
}
