/*
 * Describes one bonus by its ID, seconds to claim and amount. Its ICollectBonus strategy does the
 * collection, and its icon is looked up through an IEconomyModel.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    public interface IBonusData
    {
        string ID { get; }
        int SecondsToClaim { get; }
        int Amount { get; }
        ICollectBonus CollectingStrategy { get; }
        Sprite GetIcon(IEconomyModel economy);
    }
}
