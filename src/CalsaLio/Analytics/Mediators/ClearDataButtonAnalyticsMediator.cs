/*
 * Logs clear_data_clicked under menu/options when the clear data button raises OnClick.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.API;
    using CalsaLio.Settings.API;
    using CalsaLio.Strange;

    public class ClearDataButtonAnalyticsMediator : HMediator<ClearDataButton> {
        [Inject] IAnalyticsService analyticsService;
        [Inject] AnalyticsEventFactory eventFactory;

        /// <summary>
        /// This class derives from plain HMediator, not HButtonMediator, so it subscribes to the
        /// view's OnClick itself and must unsubscribe in OnRemove.
        /// </summary>
        public override void OnRegister() {
            View.OnClick += LogAnalyticsEvent;
        }

        public override void OnRemove() {
            View.OnClick -= LogAnalyticsEvent;
        }

        private void LogAnalyticsEvent() {
            analyticsService.LogEvent(eventFactory.CreateEvent("clear_data_clicked")
                                                  .ST1("menu")
                                                  .ST2("options"), AnalyticsServiceType.Everything);
        }
    }
}
