/*
 * Turns a click on a challenge popup button into up to three bonus events, chosen by the button's
 * concrete type. These are a click event, a challenge_start event whose ST3 names the source, and
 * a challenge_screen_show event with the completed challenge count. One click can fire several of
 * them; for example, a fail retry logs challenge_fail_try_again and then challenge_start with ST3
 * challenge_fail_try_again.
 */
namespace CalsaLio.Analytics.Mediators.Challenges {
    using CalsaLio.API;
    using CalsaLio.Challenges.API.Models;
    using CalsaLio.Challenges.Implementation.View.Popup;
    using CalsaLio.Challenges.Implementation.View.Popup.Complete;
    using CalsaLio.Challenges.Implementation.View.Popup.Fail;
    using CalsaLio.Challenges.Implementation.View.Popup.Pause;
    using CalsaLio.Challenges.Implementation.View.Popup.Start;
    using CalsaLio.Strange;

    public class ChallengePopupButtonsAnalyticsMediator : HButtonMediator<ChallengePopupButtonBase> {
        [Inject] IChallengesModel challengesModel;
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        /// <summary>
        /// This order sets the order in which events reach analytics: the click first, then the
        /// start, then the screen show.
        /// </summary>
        protected override void OnClick() {
            CheckAndLogButtonClickEvents();

            CheckAndLogChallengeStartEvents();

            CheckAndLogChallengesScreenShowEvent();
        }

        /// <summary>
        /// The Start button is not listed here, so its click produces only the challenge_start
        /// event.
        /// </summary>
        private void CheckAndLogButtonClickEvents() {
            string eventName = null;

            // Each line keeps the previous name unless View matches its type, so a later match
            // wins. A button of no listed type leaves the name null, and nothing is logged.
            eventName = View is ChallengeFailRetryButton ? "challenge_fail_try_again" : eventName;
            eventName = View is ChallengeFailOkButton ? "challenge_fail_ok" : eventName;
            eventName = View is ChallengeCompleteOkButton ? "challenge_success_ok" : eventName;
            eventName = View is ChallengePauseRetryButton ? "challenge_restart_window_ok" : eventName;
            eventName = View is ChallengePauseCancelButton ? "challenge_restart_window_leave" : eventName;

            if (eventName != null) {
                LogButtonClick(eventName);
            }
        }

        /// <summary>
        /// Start, pause retry and fail retry all begin a challenge, and the chosen name records
        /// which path it was; for example, ChallengeStartButton gives ST3 challenge.
        /// </summary>
        private void CheckAndLogChallengeStartEvents() {
            string eventName = null;

            eventName = View is ChallengeStartButton ? "challenge" : eventName;
            eventName = View is ChallengePauseRetryButton ? "challenge_restart_window_ok" : eventName;
            eventName = View is ChallengeFailRetryButton ? "challenge_fail_try_again" : eventName;

            if (eventName != null) {
                LogChallengeStart(eventName);
            }
        }

        /// <summary>
        /// Pause cancel, fail OK and complete OK lead to a challenges screen show event whose ST3
        /// is the button's event name.
        /// </summary>
        private void CheckAndLogChallengesScreenShowEvent() {
            string eventName = null;

            eventName = View is ChallengePauseCancelButton ? "challenge_restart_window_leave" : eventName;
            eventName = View is ChallengeFailOkButton ? "challenge_fail_ok" : eventName;
            eventName = View is ChallengeCompleteOkButton ? "challenge_success_ok" : eventName;

            if (eventName != null) {
                LogChallengesScreenShow(eventName);
            }
        }

        private void LogButtonClick(string eventName) {
            var @event = BuildDefaultEvent(eventName);
            AddChallengeIds(@event);

            analytics.LogEvent(@event, AnalyticsServiceType.Everything);
        }

        private void LogChallengeStart(string source) {
            var @event = BuildDefaultEvent("challenge_start")
                .ST3(source);

            AddChallengeIds(@event);

            analytics.LogEvent(@event, AnalyticsServiceType.Everything);
        }

        /// <summary>
        /// Screen show events carry successful_challenges from the model but no challenge ID or
        /// index.
        /// </summary>
        private void LogChallengesScreenShow(string source) {
            var @event = BuildDefaultEvent("challenge_screen_show")
                .ST3(source)
                .Parameter("successful_challenges", challengesModel.CompletedChallengesCount);

            analytics.LogEvent(@event, AnalyticsServiceType.Everything);
        }

        /// <summary>
        /// Challenge ID and index are added only when the model reports no active challenge.
        /// </summary>
        private void AddChallengeIds(AnalyticsEvent targetEvent) {
            if (!challengesModel.IsChallengeActive) {
                var challenge = challengesModel.GetChallenge(View.ChallengeId);

                targetEvent.Parameter("challenge_id", challenge.ConfigData.Id)
                           .Parameter("challenge_n", challenge.Index);
            }
        }

        /// <summary>
        /// Every event from this mediator is tagged ST1 bonus, and callers add ST3 or parameters to
        /// the returned event.
        /// </summary>
        private AnalyticsEvent BuildDefaultEvent(string eventName) {
            return factory.CreateEvent(eventName)
                          .ST1("bonus");
        }
    }
}
