/*
 * Fixes the generic store entry to the path category, asset and item types, giving a non-generic
 * serializable type.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Assets;
using H.Games.Rollercoaster.Configs.Gameplay.Store.Categories;
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using System;

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Entries
{
    [Serializable]
    public class PathEntryConfig : StoreEntryConfig<PathCategoryConfig, PathAssetConfig, PathItemConfig>
    {
    }
}
