/*
 * Per-trolley skin data: new and old skin prefabs chosen by the EnableNewSkins setting, a spacing
 * copied into continue spacings, and a player view config.
 */
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Trolleys/Trolley Config")]

    public class TrolleyConfig : ScriptableObject
    {
        public GameObject Skin;
        public GameObject OldSkin;
        public Vector3 Spacing;
        public PlayerViewConfig PlayerViewConfig;
    }
}
