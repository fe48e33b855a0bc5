/*
 * Describes a soft-currency retention gift: it always reports the fixed ID below, carries the
 * configured amount and wait, and collects through CollectSoftCurrencyBonus.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    /// <summary>
    /// A gift of soft currency.
    /// </summary>
    public class SoftCurrencyBonusData : IBonusData
    {
        /// <summary>
        /// Every currency gift shares this ID, so the ID doesn't tell two currency gifts apart.
        /// </summary>
        public const string CURRENCY_BONUS_ID = "soft_currency";

        public SoftCurrencyBonusData(int amount, int secondsToClaim)
        {
            Amount = amount;
            SecondsToClaim = secondsToClaim;
        }

        public string ID => CURRENCY_BONUS_ID;
        public int SecondsToClaim { get; }
        public int Amount { get; }
        public ICollectBonus CollectingStrategy { get; } = new CollectSoftCurrencyBonus();

        public Sprite GetIcon(IEconomyModel economy) => economy.SoftCurrencyIcon;
    }
}
