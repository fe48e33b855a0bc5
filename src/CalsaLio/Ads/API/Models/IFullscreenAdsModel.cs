/*
 * Fullscreen ad model: checks and shows ads per placement, reports completion through a signal,
 * and exposes the provider id.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Ads.API.Models
{
    public interface IFullscreenAdsModel : IBaseAdsModel
    {
        OnAdCompleteSignal OnAdComplete { get; }

        bool IsAdReady(AdPlacement placement);
        
        bool TryShowAd(AdPlacement placement);
        
        string GetProviderId();
    }
}
