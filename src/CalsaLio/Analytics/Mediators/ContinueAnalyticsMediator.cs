/*
 * Logs the gameplay continue button under gameplay/continue: continue_button_click on every click,
 * and continue_button_shown when the component is enabled.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.Analytics.Models;
    using CalsaLio.API;
    using CalsaLio.GameplayUI.Content.Continue;
    using CalsaLio.Strange;

    public class ContinueAnalyticsMediator : HButtonMediator<ContinueButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        [Inject] ContinueAnalyticsModel continueAnalytics;

        protected override void OnClick() {
            analytics.LogEvent(factory.CreateEvent("continue_button_click")
                                      .ST1("gameplay")
                                      .ST2("continue"), AnalyticsServiceType.Everything);
        }

        /// <summary>
        /// OnEnable is a Unity message, so this runs each time the button object becomes active.
        /// The shown event is sent only while ContinueAnalyticsModel.CanLogContinue is true.
        /// </summary>
        private void OnEnable() {
            if (continueAnalytics.CanLogContinue) {
                analytics.LogEvent(factory.CreateEvent("continue_button_shown")
                                          .ST1("gameplay")
                                          .ST2("continue"), AnalyticsServiceType.Everything);
            }
        }
    }
}
