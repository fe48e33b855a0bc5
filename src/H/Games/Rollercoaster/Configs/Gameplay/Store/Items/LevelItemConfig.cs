/*
 * A level store item holding the level prefab, a start theme index and a lock flag, handed to
 * LevelController when chosen.
 */
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Items
{
    [CreateAssetMenu(menuName = "Dorrania/Store/Items/Level Item Config")]
    public class LevelItemConfig : StoreItemConfig
    {
        public GameObject Level;
        public int StartTheme;
        public bool LockTheme;
    }
}
