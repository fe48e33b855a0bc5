/*
 * Logs gdpr_clicked under menu/options each time the privacy policy button is clicked; the click
 * wiring comes from the HButtonMediator base.
 */
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class PrivacyPolicyButtonAnalyticsMediator : HButtonMediator<PrivacyPolicyButton>
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        protected override void OnClick()
        {
            var analyticsEvent = factory.CreateEvent("gdpr_clicked").ST1("menu").ST2("options");
            analytics.LogEvent(analyticsEvent);
        }
    }
}
