/*
 * Skip button of the continue offer, shown and hidden by the timer's signals.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    /// <summary>
    /// Shown while the continue countdown runs; a click declines the offer.
    /// </summary>
    public class SkipContinueButtonMediator : HButtonMediator<SkipContinueButton>
    {
        [Inject] private IContinueTimerModel continueTimer;

        public override void OnRegister()
        {
            base.OnRegister();
            continueTimer.OnStart.AddListener(Show);
            continueTimer.OnComplete.AddListener(Hide);
            // Starts hidden, so the button appears only between the timer's OnStart and
            // OnComplete.
            View.Hide(false);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            continueTimer.OnStart.RemoveListener(Show);
            continueTimer.OnComplete.RemoveListener(Hide);
        }

        /// <summary>
        /// Skip stops the countdown, which dispatches OnComplete and hides this button, then
        /// dispatches game end.
        /// </summary>
        protected override void OnClick() => continueTimer.Skip();
    }
}
