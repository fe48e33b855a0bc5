/*
 * Logs rank_clicked under menu/button when the leaderboard button is clicked, with ST3 set to the
 * game state read from GameStateAnalyticsModel at click time. The leaderboard window mediator logs
 * the matching close as rank_closed.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.Analytics.Models;
    using CalsaLio.API;
    using CalsaLio.GameplayUI.TopBar.TopMenu;
    using CalsaLio.Strange;

    public class LeaderboardButtonAnalyticsMediator : HButtonMediator<LeaderboardButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        [Inject] GameStateAnalyticsModel gameStateAnalytics;

        protected override void OnClick() {
            analytics.LogEvent(factory.CreateEvent("rank_clicked")
                                      .ST1("menu")
                                      .ST2("button")
                                      .ST3(gameStateAnalytics.State), AnalyticsServiceType.Everything);
        }
    }
}
