/*
 * Asset pairing two colours for a trolley part, one for its default state and one for destroyed.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Trolleys/TrolleyPartColorConfig")]
    public class TrolleyPartColorConfig : ScriptableObject
    {
        public Color Default;
        public Color Destroyed;
    }
}
