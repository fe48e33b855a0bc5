using System;
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// The retention gifts in the order they are given, each with its wait in seconds.
    /// </summary>
    [CreateAssetMenu(fileName = "RetentionBonusConfig", menuName = "CalsaLio/Economy/RetentionBonusConfig")]
    public class RetentionBonusConfig : AbstractConfig
    {
        /// <summary>
        /// An item gift when item names an item, otherwise amount coins.
        /// </summary>
        [Serializable]
        public class Bonus
        {
            public CustomizationID item;
            public int amount;
            public int secondsToClaim;

            public bool IsItem => item != null && !string.IsNullOrEmpty(item.itemID);

            /// <summary>
            /// Null for an item already unlocked.
            /// </summary>
            public IBonusData GetBonusData(IEconomyModel economy) => !IsItem ? new SoftCurrencyBonusData(amount, secondsToClaim)
                : economy.IsCustomizationItemUnlocked(item) ? null : (IBonusData)new ItemBonusData(item, secondsToClaim);
        }

        public List<Bonus> bonuses = new List<Bonus>();
    }
}
