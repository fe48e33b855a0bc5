using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Models
{
    /// <summary>
    /// Interstitial and rewarded ads through the provider. With ads off, a rewarded placement that
    /// is free after remove-ads completes as finished without an ad.
    /// </summary>
    [UsedImplicitly]
    public class FullscreenAdsModel : IFullscreenAdsModel
    {
        [Inject] private IFullscreenAdsProviderService provider;
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private OnAdShowSignal onAdShowSignal;
        [Inject] private OnAdClickSignal onAdClickSignal;
        [Inject] public OnAdCompleteSignal OnAdComplete { get; set; }

        [PostConstruct]
        public void PostConstruct()
        {
            provider.OnAdComplete += OnAdComplete.Dispatch;
            provider.OnAdClick += onAdClickSignal.Dispatch;
        }

        public bool IsAdReady(AdPlacement placement)
            => adsEnabledModel.IsAdEnabled(placement) ? provider.IsAdReady(placement) : IsFree(placement);

        public bool TryShowAd(AdPlacement placement)
        {
            if (!adsEnabledModel.IsAdEnabled(placement))
            {
                if (!IsFree(placement)) return false;
                OnAdComplete.Dispatch(new AdResultData { placement = placement, result = AdResult.Finished, provider = GetProviderId() });
                return true;
            }
            if (!provider.IsAdReady(placement)) return false;
            // The loader shows until OnAdComplete.
            onAdShowSignal.Dispatch(new AdShowData { placement = placement, provider = GetProviderId() });
            return provider.TryShowAd(placement);
        }

        public string GetProviderId() => provider.ProviderID;

        public void SetConsent(bool consent) => provider.SetConsent(consent);

        /// <summary>
        /// Nothing to drop: callers wait on OnAdComplete and remove their own listeners.
        /// </summary>
        public void ResetCallbacks()
        {
        }

        private bool IsFree(AdPlacement placement)
            => placement.IsRewarded() && adsEnabledModel.ShouldShowRewardedPlacement(placement);
    }
}
