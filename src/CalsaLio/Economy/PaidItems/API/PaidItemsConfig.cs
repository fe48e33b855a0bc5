/*
 * A config asset that lists paid items. It exposes them as a typed list and as base economy items
 * for comparison with other configs. IsEnabled is always true. EconomyItems builds a new list on
 * each read, so only RemoveItem changes the stored entries, and it removes every entry with that
 * customization ID.
 */
namespace CalsaLio.Economy.PaidItems.API
{
    using System.Collections.Generic;
    using System.Linq;
    using Config;
    using CalsaLio.API;
    using Proxy;
    using UnityEngine;
    
    [CreateAssetMenu(fileName = "PaidItemsConfig", menuName = "CalsaLio/Economy/PaidItemsConfig")]
    public class PaidItemsConfig : AbstractConfig, IEconomyItemsConfig
    {
        [SerializeField] private List<PaidItemConfigData> items;

        public List<PaidItemConfigData> Items => items;
        public List<BaseEconomyItem> EconomyItems => items.Cast<BaseEconomyItem>().ToList();
        public bool IsEnabled => true;

        public void RemoveItem(CustomizationID customizationID)
        {
            items.RemoveAll(x => x.CustomizationID.Equals(customizationID));
        }
    }
}
