/*
 * Asset grouping a trolley's body sprite with an array of decal sprites.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Trolleys/TrolleySpritesConfig")]
    public class TrolleySpritesConfig : ScriptableObject
    {
        public Sprite Body;
        public Sprite[] Decals;
    }
}
