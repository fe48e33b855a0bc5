/*
 * Collects an item bonus by unlocking its customization item.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Strategies
{
    /// <summary>
    /// Unlocks the bonus item.
    /// </summary>
    public class CollectItemBonus : ICollectBonus
    {
        public void Collect(IBonusData bonusData, IEconomyModel economy)
        {
            // The cast throws when the data passed is not ItemBonusData.
            economy.UnlockCustomizationItem(((ItemBonusData)bonusData).CustomizationID);
        }
    }
}
