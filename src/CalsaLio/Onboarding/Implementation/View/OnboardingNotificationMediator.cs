/*
 * Decides whether this view's notification should appear. It asks the onboarding model on
 * registration and again on every game start or restart. A rule shows the message; no rule hides
 * the view at once.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Onboarding.Implementation.View
{
    public class OnboardingNotificationMediator : HMediator<OnboardingNotificationView>
    {
        [Inject]
        private GameStartSignal gameStart;

        [Inject]
        private GameRestartSignal gameRestart;
        
        [Inject]
        private IOnboardingModel onboardingModel;

        public override void OnRegister()
        {
            gameStart.AddListener(TryToShow);
            gameRestart.AddListener(TryToShow);
            // Runs once immediately, so a notification that is already due appears without waiting
            // for the next game start.
            TryToShow();
        }

        private void TryToShow()
        {
            var rule = onboardingModel.NotificationToShow(View.Type);
            if (rule != null)
            {
                View.Show(rule.NotificationMessage, rule.NotificationScreenTime, rule.Id);
            }
            else
            {
                // Hides without animation, so the view deactivates at once instead of sliding out.
                View.Hide(false);
            }
        }

        public override void OnRemove()
        {
            gameStart.RemoveListener(TryToShow);
            gameRestart.RemoveListener(TryToShow);
        }
    }
}
