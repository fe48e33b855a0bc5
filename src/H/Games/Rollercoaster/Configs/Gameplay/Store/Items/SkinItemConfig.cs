/*
 * A skin store item with one TrolleyConfig per trolley; SkinAssetConfig reuses the last entry for
 * extra trolleys, so it needs at least one.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Items
{
    [CreateAssetMenu(menuName = "Dorrania/Store/Items/Skin Item Config")]
    public class SkinItemConfig : StoreItemConfig
    {
        public TrolleyConfig[] Trolleys;
    }
}
