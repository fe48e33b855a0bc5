/*
 * Logs the challenges menu button's shows and clicks under bonus, with ST3 menu. A click logs both
 * challenge_button_clicked and challenge_screen_show, and the latter carries the completed
 * challenge count.
 */
namespace CalsaLio.Analytics.Mediators.Challenges {
    using CalsaLio.API;
    using CalsaLio.Challenges.API.Models;
    using CalsaLio.Challenges.Implementation.View;
    using CalsaLio.Strange;

    public class ChallengesButtonAnalyticsMediator : HButtonMediator<ChallengesButton> {
        [Inject] IChallengesModel challengesModel;
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        public override void OnRegister() {
            base.OnRegister();

            // OnShow is hooked here and released in OnRemove, so a removed mediator stops logging
            // shows.
            View.OnShow += OnButtonShown;
        }

        protected override void OnClick() {
            // Each click sends two events, the click first. The second uses the same screen show
            // name as the popup buttons, with successful_challenges attached.
            analytics.LogEvent(BuildDefaultEvent("challenge_button_clicked"), AnalyticsServiceType.Everything);
            analytics.LogEvent(BuildDefaultEvent("challenge_screen_show")
                                   .Parameter("successful_challenges", challengesModel.CompletedChallengesCount), AnalyticsServiceType.Everything);
        }

        private void OnButtonShown() {
            analytics.LogEvent(BuildDefaultEvent("challenge_button_show"), AnalyticsServiceType.Everything);
        }

        private AnalyticsEvent BuildDefaultEvent(string name) {
            return factory.CreateEvent(name)
                          .ST1("bonus")
                          .ST3("menu");
        }

        public override void OnRemove() {
            View.OnShow -= OnButtonShown;

            base.OnRemove();
        }
    }
}
