/*
 * Banner provider that creates and destroys banners per placement and raises show (with a float),
 * click and hide events.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    public interface IBannerAdsProviderService : IAdsProviderService
    {
        event UnityAction<float> OnBannerShow;
        event UnityAction OnBannerClick;
        event UnityAction OnBannerHide;

        void CreateBanner(AdPlacement placement);
        void DestroyBanner(AdPlacement placement);
    }
}
