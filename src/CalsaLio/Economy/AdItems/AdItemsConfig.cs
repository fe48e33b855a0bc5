/*
 * Lists the items unlocked by ads as serialized data and exposes them both in their own type and
 * as the shared BaseEconomyItem list that the economy code reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Proxy;
using UnityEngine;

namespace CalsaLio.Economy.AdItems
{
    /// <summary>
    /// Items unlocked by watching rewarded videos, with the number of videos each needs.
    /// </summary>
    [CreateAssetMenu(fileName = "AdItemsConfig", menuName = "CalsaLio/Economy/AdItemsConfig")]
    public class AdItemsConfig : AbstractConfig, IEconomyItemsConfig
    {
        [Serializable]
        public class AdItemConfigData : BaseEconomyItem
        {
            [SerializeField] private CustomizationID customizationId;
            [SerializeField] private int adsToWatch;

            public override CustomizationID CustomizationID => customizationId;
            public int AdsToWatch => adsToWatch;
        }

        [SerializeField] private List<AdItemConfigData> items = new List<AdItemConfigData>();

        public List<AdItemConfigData> Items => items;
        /// <summary>
        /// Builds a new list on every read, so adding to or removing from it leaves the config
        /// unchanged; edit through Items or RemoveItem instead.
        /// </summary>
        public List<BaseEconomyItem> EconomyItems => items.Cast<BaseEconomyItem>().ToList();
        public bool IsEnabled => true;

        public void RemoveItem(CustomizationID customizationID)
        {
            // Removes every entry matching the ID, so duplicates go too; an ID that isn't listed
            // leaves the list as it is.
            items.RemoveAll(x => x.CustomizationID.Equals(customizationID));
        }
    }
}
