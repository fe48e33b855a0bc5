/*
 * Logs contact_support_clicked under menu/options to every analytics service when the contact
 * button is clicked, through the HButtonMediator click override.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.API;
    using CalsaLio.Settings.API;
    using CalsaLio.Strange;

    public class ContactButtonAnalyticsMediator : HButtonMediator<ContactButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        protected override void OnClick() {
            analytics.LogEvent(factory.CreateEvent("contact_support_clicked")
                                      .ST1("menu")
                                      .ST2("options"), AnalyticsServiceType.Everything);
        }
    }
}
