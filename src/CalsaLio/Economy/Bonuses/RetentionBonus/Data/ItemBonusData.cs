/*
 * Describes a one-item retention gift: its ID is the item's itemID, its amount is fixed at one,
 * and collecting goes through CollectItemBonus.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    /// <summary>
    /// A gift of one customization item.
    /// </summary>
    public class ItemBonusData : IBonusData
    {
        public ItemBonusData(CustomizationID customizationID, int secondsToClaim)
        {
            CustomizationID = customizationID;
            SecondsToClaim = secondsToClaim;
        }

        public CustomizationID CustomizationID { get; }
        public string ID => CustomizationID.itemID;
        public int SecondsToClaim { get; }
        public int Amount => 1;
        public ICollectBonus CollectingStrategy { get; } = new CollectItemBonus();

        /// <summary>
        /// The icon is looked up in the economy model for this item, not stored here.
        /// </summary>
        public Sprite GetIcon(IEconomyModel economy) => economy.GetCustomizationIcon(CustomizationID);
    }
}
