/*
 * Holds one color, Destroyed, as a shared asset for trolleys.
 */
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Trolleys/Trolley Color Config")]
    public class TrolleyColorConfig : ScriptableObject
    {
        public Color Destroyed;
    }
}
