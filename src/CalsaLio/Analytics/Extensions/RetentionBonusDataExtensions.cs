/*
 * A bonus counts as soft currency exactly when its ID equals
 * SoftCurrencyBonusData.CURRENCY_BONUS_ID.
 */
namespace CalsaLio.Analytics.Extensions {
    using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

    public static class RetentionBonusDataExtensions {
        public static bool IsSoftCurrencyBonus(this IBonusData data) {
            return data.ID == SoftCurrencyBonusData.CURRENCY_BONUS_ID;
        }
    }
}
