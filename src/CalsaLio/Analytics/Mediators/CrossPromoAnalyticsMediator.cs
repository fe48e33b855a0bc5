/*
 * Logs shows and clicks of the cross-promotion button with the promoted game's name. Each event is
 * tagged menu/button, plus the current game state from GameStateAnalyticsModel.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.Analytics.Models;
    using CalsaLio.API;
    using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View;
    using CalsaLio.Strange;

    public class CrossPromoAnalyticsMediator : HMediator<CrossPromoButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        [Inject] GameStateAnalyticsModel gameStateModel;

        public override void OnRegister() {
            base.OnRegister();

            // Both view events are hooked here and released in OnRemove. This class derives from
            // HMediator, so it inherits no click wiring.
            View.OnShow += OnGameShow;
            View.OnClick += OnGameClick;
        }

        public override void OnRemove() {
            base.OnRemove();

            View.OnShow -= OnGameShow;
            View.OnClick -= OnGameClick;
        }

        private void OnGameShow() {
            SendEvent("cross_promo_shown", View.PromotedGameName);
        }

        private void OnGameClick() {
            SendEvent("cross_promo_clicked", View.PromotedGameName);
        }

        /// <summary>
        /// ST3 is read when the event is sent, so it reflects the game state at that moment. Value
        /// is fixed at 1, and game_name comes from the view.
        /// </summary>
        private void SendEvent(string eventName, string gameName) {
            analytics.LogEvent(factory.CreateEvent(eventName)
                                      .ST1("menu")
                                      .ST2("button")
                                      .ST3(gameStateModel.State)
                                      .Value(1)
                                      .Parameter("game_name", gameName), AnalyticsServiceType.Everything);
        }
    }
}
