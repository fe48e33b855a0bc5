/*
 * Logs challenge popup analytics. When the window starts, a show event is picked from the popup's
 * active state, and when it hides, challenge_closed is logged only for the Start state. Both paths
 * build their events with BuildDefaultEvent, which adds the bonus tag and the challenge ID and
 * index.
 */
namespace CalsaLio.Analytics.Mediators.Challenges {
    using System.Collections.Generic;
    using CalsaLio.Analytics.Mediators.Base;
    using CalsaLio.API;
    using CalsaLio.Challenges.API.Models;
    using CalsaLio.Challenges.Implementation.View.Popup;
    using CalsaLio.Strange;

    public class ChallengePopupAnalyticsMediator : WindowAnalyticsMediatorBase<ChallengePopup> {
        [Inject] IChallengesModel challengesModel;
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        private Dictionary<ChallengePopupState, string> showEvents;

        public override void OnRegister() {
            // base.OnRegister attaches the hide handler that calls LogCloseEvent, so it must run
            // for close events to be logged.
            base.OnRegister();

            View.OnWindowStart += OnWindowStart;

            showEvents = new Dictionary<ChallengePopupState, string> {
                {ChallengePopupState.Start, "challenge_show"},
                {ChallengePopupState.Fail, "challenge_fail_show"},
                {ChallengePopupState.Complete, "challenge_success_show"},
                {ChallengePopupState.Pause, "challenge_restart_window_show"}
            };
        }

        public override void OnRemove() {
            View.OnWindowStart -= OnWindowStart;

            base.OnRemove();
        }

        private void OnWindowStart() {
            // A state that is missing from the map logs nothing when the window starts.
            if (showEvents.ContainsKey(View.ActiveState)) {
                string eventName = showEvents[View.ActiveState];
                analytics.LogEvent(BuildDefaultEvent(eventName), AnalyticsServiceType.Everything);
            }
        }

        protected override void LogCloseEvent() {
            // Closing a Fail, Complete or Pause popup logs nothing; only the Start screen reports
            // challenge_closed.
            if (View.ActiveState != ChallengePopupState.Start) {
                return;
            }

            analytics.LogEvent(BuildDefaultEvent("challenge_closed"), AnalyticsServiceType.Everything);
        }

        private AnalyticsEvent BuildDefaultEvent(string eventName) {
            var @event = factory.CreateEvent(eventName)
                                .ST1("bonus");

            // Challenge ID and index are attached only while the model reports no active
            // challenge; otherwise the event carries just its name and the bonus tag.
            if (!challengesModel.IsChallengeActive) {
                var challenge = challengesModel.GetChallenge(View.ChallengeId);

                @event.Parameter("challenge_id", challenge.ConfigData.Id)
                      .Parameter("challenge_n", challenge.Index);
            }

            return @event;
        }
    }
}
