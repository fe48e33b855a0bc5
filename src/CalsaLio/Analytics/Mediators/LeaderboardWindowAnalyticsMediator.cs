/*
 * Logs rank_closed under menu/button whenever the leaderboard window hides, with ST3 set to the
 * game state at that moment. WindowAnalyticsMediatorBase provides the hide subscription that calls
 * this override.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.Analytics.Mediators.Base;
    using CalsaLio.Analytics.Models;
    using CalsaLio.API;
    using CalsaLio.Leaderboards;

    public class LeaderboardWindowAnalyticsMediator : WindowAnalyticsMediatorBase<LeaderboardWindow> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        [Inject] GameStateAnalyticsModel gameStateAnalytics;

        protected override void LogCloseEvent() {
            analytics.LogEvent(factory.CreateEvent("rank_closed")
                                      .ST1("menu")
                                      .ST2("button")
                                      .ST3(gameStateAnalytics.State), AnalyticsServiceType.Everything);
        }
    }
}
