/*
 * Logs presets_clicked when the customization button is clicked, tagged menu/button, with ST3 set
 * to the game state that GameStateAnalyticsModel reports at click time.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.Analytics.Models;
    using CalsaLio.API;
    using CalsaLio.GameplayUI.BottomMenu;
    using CalsaLio.Strange;

    public class CustomizationButtonAnalyticsMediator : HButtonMediator<CustomizationButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        [Inject] GameStateAnalyticsModel gameStateAnalytics;

        protected override void OnClick() {
            analytics.LogEvent(factory.CreateEvent("presets_clicked")
                                      .ST1("menu")
                                      .ST2("button")
                                      .ST3(gameStateAnalytics.State), AnalyticsServiceType.Everything);
        }
    }
}
