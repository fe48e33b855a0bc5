/*
 * Contract for the global ads switch. It takes the fullscreen and banner models in Init, reports
 * whether ads are on overall and per placement, and raises AdsStatusChangedEvent with the new bool
 * when the status changes.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.API.Models
{
    public interface IAdsEnabledModel
    {
        bool AreAdsEnabled { get; }

        bool ShouldShowRewardedPlacement(AdPlacement placement);

        void Init(IFullscreenAdsModel fullscreenAdsModel, IBannerAdsModel bannerAdsModel);
        
        void TemporaryEnableAds(bool isEnabled);
        
        void EnableAds(bool isEnabled);

        bool IsAdEnabled(AdPlacement placement);

        event UnityAction<bool> AdsStatusChangedEvent;
    }
}
