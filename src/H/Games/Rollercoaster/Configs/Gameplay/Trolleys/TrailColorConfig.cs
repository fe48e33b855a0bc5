/*
 * A start and an end color, assigned to trolley trail controllers as their default colors.
 */
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Trolleys/Trail Color Config")]
    public class TrailColorConfig : ScriptableObject
    {
        public Color Start;
        public Color End;
    }
}
