/*
 * Logs a claimed retention gift as a menu/custom/retention event with value 1, the bonus ID and an
 * item value that GetItemValue works out from the bonus and the economy.
 */
namespace CalsaLio.Analytics.Commands {
    using CalsaLio.Analytics.Extensions;
    using CalsaLio.API;
    using CalsaLio.Economy;
    using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
    using CalsaLio.Strange;

    public class RetentionBonusCollectedAnalyticsCommand : HCommand {
        [Inject] IBonusData bonusData;
        [Inject] IEconomyModel economy;
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        public override void Execute() {
            int itemValue = GetItemValue(bonusData);

            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Custom.Retention.GIFT_CLAIMED)
                                    .ST1("menu")
                                    .ST2("custom")
                                    .ST3("retention")
                                    .Value(1)
                                    .Parameter("item_id", bonusData.ID)
                                    .Parameter("item_value", itemValue), AnalyticsServiceType.Everything);
        }

        /// <summary>
        /// A soft currency bonus reports its amount, and an item bonus reports the price of its
        /// customization item. Every other bonus reports 0.
        /// </summary>
        private int GetItemValue(IBonusData retentionBonusData) {
            if (bonusData.IsSoftCurrencyBonus()) {
                return bonusData.Amount;
            }

            if (retentionBonusData is ItemBonusData itemBonusData) {
                var item = economy.GetCustomizationItem(itemBonusData.CustomizationID);

                // If the economy has no item for this customization ID, the value falls back to 0
                // instead of throwing.
                return item == null ? 0 : item.price;
            }

            return 0;
        }
    }
}
