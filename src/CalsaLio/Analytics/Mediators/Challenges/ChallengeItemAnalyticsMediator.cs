/*
 * Logs challenge_clicked under bonus when a challenge item is tapped. The event carries the
 * challenge's config ID and index, looked up in the model by the button's ChallengeId.
 */
namespace CalsaLio.Analytics.Mediators.Challenges {
    using CalsaLio.API;
    using CalsaLio.Challenges.API.Models;
    using CalsaLio.Challenges.Implementation.View;
    using CalsaLio.Strange;

    public class ChallengeItemAnalyticsMediator : HButtonMediator<ChallengeItemButton> {
        [Inject] IChallengesModel challengesModel;
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        protected override void OnClick() {
            // Assumes the model returns a challenge for this ID; a null result would throw when
            // its ConfigData and Index are read.
            var challenge = challengesModel.GetChallenge(View.ChallengeId);

            analytics.LogEvent(factory.CreateEvent("challenge_clicked")
                                      .ST1("bonus")
                                      .Parameter("challenge_id", challenge.ConfigData.Id)
                                      .Parameter("challenge_n", challenge.Index), AnalyticsServiceType.Everything);
        }
    }
}
