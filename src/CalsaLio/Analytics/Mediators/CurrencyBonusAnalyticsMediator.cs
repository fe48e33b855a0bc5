/*
 * Logs the result screen's currency reward button under gameplay/result: reward_shown when the
 * view reports a currency show, and reward_clicked on click.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.API;
    using CalsaLio.Economy.Bonuses.Currency;
    using CalsaLio.Strange;

    public class CurrencyBonusAnalyticsMediator : HButtonMediator<CurrencyBonusButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        [Inject] ICurrencyBonusModel currencyBonusModel;

        public override void OnRegister() {
            base.OnRegister();

            // OnCurrencyShow is attached after base registration and detached in OnRemove, so
            // shows are logged only while the mediator is registered.
            View.OnCurrencyShow += OnShowButton;
        }

        /// <summary>
        /// Both events take their value from currencyBonusModel.AmountToCollect, read at the moment
        /// the event is sent.
        /// </summary>
        private void OnShowButton(int currencyAmount) {
            analytics.LogEvent(factory.CreateEvent("reward_shown")
                                      .ST1("gameplay")
                                      .ST2("result")
                                      .Value(currencyBonusModel.AmountToCollect), AnalyticsServiceType.Everything);
        }

        protected override void OnClick() {
            analytics.LogEvent(factory.CreateEvent("reward_clicked")
                                      .ST1("gameplay")
                                      .ST2("result")
                                      .Value(currencyBonusModel.AmountToCollect), AnalyticsServiceType.Everything);
        }

        public override void OnRemove() {
            base.OnRemove();

            View.OnCurrencyShow -= OnShowButton;
        }
    }
}
