using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.BlockedItems.Api
{
    /// <summary>
    /// Items that can't be bought or activated while locked (they are unlocked elsewhere, e.g. by
    /// the VIP subscription).
    /// </summary>
    [CreateAssetMenu(fileName = "BlockedItemsConfig", menuName = "CalsaLio/Economy/BlockedItemsConfig")]
    public class BlockedItemsConfig : AbstractConfig
    {
        [SerializeField] private List<CustomizationID> items = new List<CustomizationID>();

        public List<CustomizationID> Items => items;
    }
}
