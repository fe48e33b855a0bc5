/*
 * Logs each change of the personalized ads toggle under menu/options to every analytics service.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.API;
    using CalsaLio.Settings.API;
    using CalsaLio.Strange;

    public class AdsConsentAnalyticsMediator : HToggleMediator<AdsConsentSwitch> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        /// <summary>
        /// The toggle's new value picks the event: true logs personalized_ads_turned_on and false
        /// logs personalized_ads_turned_off.
        /// </summary>
        protected override void OnClick(bool value) {
            LogEvent(value ? "personalized_ads_turned_on" : "personalized_ads_turned_off");
        }

        private void LogEvent(string eventName) {
            analytics.LogEvent(factory.CreateEvent(eventName)
                                      .ST1("menu")
                                      .ST2("options"), AnalyticsServiceType.Everything);
        }
    }
}
