using System;
using System.Collections.Generic;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// One customization category (skin, trail, ...) with its items; the default item is unlocked
    /// and activated when the category has no active item.
    /// </summary>
    [Serializable]
    public class CustomizationCategoryData
    {
        public string id;
        public List<CustomizationItemData> items = new List<CustomizationItemData>();
        public int defaultItemIndex;
    }
}
