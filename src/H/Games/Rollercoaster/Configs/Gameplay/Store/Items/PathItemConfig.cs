/*
 * A path store item holding rail and glow texture materials plus a start theme index, handed to
 * PathLookController when chosen.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Materials;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Items
{
    [CreateAssetMenu(menuName = "Dorrania/Store/Items/Path Item Config")]
    public class PathItemConfig : StoreItemConfig
    {
        public TextureMaterialConfig PathRail;
        public TextureMaterialConfig PathGlow;
        public int StartTheme;
    }
}
