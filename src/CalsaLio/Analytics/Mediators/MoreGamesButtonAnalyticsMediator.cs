/*
 * Logs the more games button under gameplay/result with ST3 more_games: redirect_button_shown on
 * each show, and redirect_button_clicked on click.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.API;
    using CalsaLio.GameplayUI.TopBar.TopMenu;
    using CalsaLio.Strange;

    public class MoreGamesButtonAnalyticsMediator : HButtonMediator<MoreGamesButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        public override void OnRegister() {
            base.OnRegister();

            View.OnShow += OnShowButton;

            // One show is also logged at registration, so a registration followed by an OnShow
            // event gives two shown events.
            OnShowButton();
        }

        private void OnShowButton() {
            SendEvent("redirect_button_shown");
        }

        protected override void OnClick() {
            SendEvent("redirect_button_clicked");
        }

        private void SendEvent(string eventName) {
            analytics.LogEvent(factory.CreateEvent(eventName)
                                      .ST1("gameplay")
                                      .ST2("result")
                                      .ST3("more_games"), AnalyticsServiceType.Everything);
        }

        /// <summary>
        /// OnShow is unhooked before base removal, the reverse of the registration order.
        /// </summary>
        public override void OnRemove() {
            View.OnShow -= OnShowButton;

            base.OnRemove();
        }
    }
}
