/*
 * Logs challenge_screen_closed, tagged bonus, to every analytics service each time the challenges
 * window hides; the base class's hide subscription calls this LogCloseEvent override.
 */
namespace CalsaLio.Analytics.Mediators.Challenges {
    using CalsaLio.Analytics.Mediators.Base;
    using CalsaLio.API;
    using CalsaLio.Challenges.Implementation.View;

    public class ChallengesWindowAnalyticsMediator : WindowAnalyticsMediatorBase<ChallengesWindow> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        protected override void LogCloseEvent() {
            analytics.LogEvent(factory.CreateEvent("challenge_screen_closed")
                                      .ST1("bonus"), AnalyticsServiceType.Everything);
        }
    }
}
