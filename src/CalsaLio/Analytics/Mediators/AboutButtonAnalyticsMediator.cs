/*
 * Logs about_clicked, tagged menu and options, to every analytics service when the About button is
 * clicked; HButtonMediator supplies the click wiring.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.API;
    using CalsaLio.Settings.API;
    using CalsaLio.Strange;

    public class AboutButtonAnalyticsMediator : HButtonMediator<AboutButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        protected override void OnClick() {
            analytics.LogEvent(factory.CreateEvent("about_clicked")
                                      .ST1("menu")
                                      .ST2("options"), AnalyticsServiceType.Everything);
        }
    }
}
