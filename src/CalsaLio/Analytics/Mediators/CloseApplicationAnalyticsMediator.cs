/*
 * Logs game_exit_yes under menu/exit to every analytics service when the close application button
 * is clicked; HButtonMediator supplies the click hookup.
 */
namespace CalsaLio.Analytics.Mediators {
    using CalsaLio.API;
    using CalsaLio.Quit;
    using CalsaLio.Strange;

    public class CloseApplicationAnalyticsMediator : HButtonMediator<CloseApplicationButton> {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        protected override void OnClick() {
            analytics.LogEvent(factory.CreateEvent("game_exit_yes")
                                      .ST1("menu")
                                      .ST2("exit"), AnalyticsServiceType.Everything);
        }
    }
}
