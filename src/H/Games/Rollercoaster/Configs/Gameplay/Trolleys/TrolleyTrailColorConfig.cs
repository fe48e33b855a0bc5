/*
 * Trail color pairs for the destroyed and max-speed states, given to each trolley trail controller
 * unless the trail item is the dummy.
 */
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Trolleys/Trolley Trail Color Config")]
    public class TrolleyTrailColorConfig : ScriptableObject
    {
        public TrailColorConfig Destroyed;
        public TrailColorConfig MaxSpeed;
    }
}
