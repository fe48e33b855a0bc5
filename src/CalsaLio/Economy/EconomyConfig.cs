using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Customization;
using UnityEngine;

namespace CalsaLio.Economy
{
    /// <summary>
    /// The customization catalogue: categories of items with prices and default items.
    /// </summary>
    [CreateAssetMenu(fileName = "EconomyConfig", menuName = "CalsaLio/Economy/EconomyConfig")]
    public class EconomyConfig : AbstractConfig
    {
        public List<CustomizationCategoryData> itemCategories = new List<CustomizationCategoryData>();

        /// <summary>
        /// Hides the soft currency in the UI.
        /// </summary>
        public bool shouldHideSoftCurrency;

        /// <summary>
        /// Null when the category or the item is not in the catalogue.
        /// </summary>
        public CustomizationItemData GetItemData(CustomizationID id)
        {
            var category = itemCategories.FirstOrDefault(c => c.id == id.categoryID);
            return category?.items.FirstOrDefault(i => i.id == id.itemID);
        }
    }
}
