using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    /// <summary>
    /// Shown while the continue countdown runs. A click stops the countdown and plays the continue
    /// ad: a finished ad continues the run, any other outcome skips.
    /// </summary>
    public class ContinueButtonMediator : HButtonMediator<ContinueButton>
    {
        [Inject] private IContinueTimerModel continueTimer;
        [Inject] private IFullscreenAdsModel fullscreenAds;

        public override void OnRegister()
        {
            base.OnRegister();
            continueTimer.OnStart.AddListener(Show);
            continueTimer.OnUpdate.AddListener(View.SetTimeLeft);
            continueTimer.OnComplete.AddListener(Hide);
            View.Hide(false);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            continueTimer.OnStart.RemoveListener(Show);
            continueTimer.OnUpdate.RemoveListener(View.SetTimeLeft);
            continueTimer.OnComplete.RemoveListener(Hide);
        }

        protected override void OnClick()
        {
            continueTimer.StopTimer();
            fullscreenAds.TryShowAd(AdPlacement.Continue, OnAdEnd);
        }

        private void OnAdEnd(bool finished)
        {
            if (finished)
                continueTimer.Continue();
            else
                continueTimer.Skip();
        }
    }
}
