/*
 * Logs each change of the music toggle under menu/options to every analytics service.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.API;
    using CalsaLio.Settings.API;
    using CalsaLio.Strange;

    public class MusicAnalyticsMediator : HToggleMediator<MusicSwitch> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        /// <summary>
        /// The toggle's new value picks the name: true gives music_turned_on and false gives
        /// music_turned_off. The event carries no value or parameters.
        /// </summary>
        protected override void OnClick(bool value) {
            LogEvent(value ? "music_turned_on" : "music_turned_off");
        }

        private void LogEvent(string eventName) {
            analytics.LogEvent(factory.CreateEvent(eventName)
                                      .ST1("menu")
                                      .ST2("options"), AnalyticsServiceType.Everything);
        }
    }
}
