/*
 * Adapts the static AdNetwork banner events to the provider interface and forwards show, hide and
 * consent calls; the placement argument is not used.
 */
using CalsaLio.Ads.API.Data;
using MoPub;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    /// <summary>
    /// The bottom banner from the MoPub network.
    /// </summary>
    public class MopubBannerAdsService : IBannerAdsProviderService
    {
        public event UnityAction<float> OnBannerShow;
        public event UnityAction OnBannerClick;
        public event UnityAction OnBannerHide;

        public string ProviderID => "mopub";

        public MopubBannerAdsService()
        {
            // Subscribed in the constructor and never removed, so each instance stays hooked to
            // the static events; the null-conditional invoke skips events with no listener.
            AdNetwork.BannerShown += height => OnBannerShow?.Invoke(height);
            AdNetwork.BannerHidden += () => OnBannerHide?.Invoke();
            AdNetwork.BannerClicked += () => OnBannerClick?.Invoke();
        }

        public void SetConsent(bool consent) => AdNetwork.Consent = consent;

        public void CreateBanner(AdPlacement placement) => AdNetwork.ShowBanner();

        public void DestroyBanner(AdPlacement placement) => AdNetwork.HideBanner();
    }
}
