/*
 * Logs about_closed under menu/options each time the About window hides.
 * WindowAnalyticsMediatorBase subscribes LogCloseEvent to the hide event on register and
 * unsubscribes it on remove.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.Analytics.Mediators.Base;
    using CalsaLio.API;
    using CalsaLio.Settings.API;

    public class AboutWindowAnalyticsMediator : WindowAnalyticsMediatorBase<AboutWindow> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        protected override void LogCloseEvent() {
            analytics.LogEvent(factory.CreateEvent("about_closed")
                                      .ST1("menu")
                                      .ST2("options"), AnalyticsServiceType.Everything);
        }
    }
}
