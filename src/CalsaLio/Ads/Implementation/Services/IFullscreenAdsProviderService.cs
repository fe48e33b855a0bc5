/*
 * Fullscreen provider that checks readiness, tries to show per placement, and raises completion
 * and click events with result or show data.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    public interface IFullscreenAdsProviderService : IAdsProviderService
    {
        event UnityAction<AdResultData> OnAdComplete;
        event UnityAction<AdShowData> OnAdClick;

        bool IsAdReady(AdPlacement placement);

        bool TryShowAd(AdPlacement placement);
    }
}
