/*
 * Links a store category to the asset that applies its items. Init asks the economy API for the
 * active item id under this category's name and applies it; UpdateAsset applies any given id;
 * PostUpdate forwards to the asset's follow-up step, so it belongs after an update.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Assets;
using H.Games.Rollercoaster.Configs.Gameplay.Store.Categories;
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using System.Collections;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Entries
{
    public class StoreEntryConfig<TCategory, TAsset, TItem>
        where TCategory : StoreCategoryConfig<TItem>
        where TAsset : StoreAssetConfig<TItem>
        where TItem : StoreItemConfig
    {
        [SerializeField]
        private TCategory category;

        [SerializeField]
        private TAsset asset;

        public string CategoryName => category.Name;

        public void Init()
        {
            string activeItemId = CalsaLio.API.HApi.Economy.GetActiveCustomizationItemID(CategoryName);
            UpdateAsset(activeItemId);
        }

        public void UpdateAsset(string itemId)
        {
            // An unknown id gives null here, and that null is still passed to the asset.
            var config = category.GetItem(itemId);
            asset.UpdateAsset(config);
        }

        public IEnumerator PostUpdate()
        {
            return asset.PostUpdate();
        }
    }
}
