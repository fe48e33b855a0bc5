/*
 * Asset holding the delay before the magnet sound and the minimum gap between coin sounds, both in
 * seconds.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Sound
{
    [CreateAssetMenu(menuName = "Dorrania/Sounds/Sound Controller")]
    public class SoundControllerConfig : ScriptableObject
    {
        public float ActivateMagnetDelay;
        public float MinSoftCurrencyInterval;
    }
}
