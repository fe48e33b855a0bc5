/*
 * Wraps the banner provider: CreateBanner asks for a banner only while ads are on, and the
 * provider's show, hide and click callbacks update IsBannerShown and the last height before going
 * out as signals. The state kept here lets late listeners, such as the fitting mediator, catch up
 * on a banner that showed before they registered.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Models
{
    /// <summary>
    /// The bottom banner, only while ads are on; relays its show, hide and click as signals.
    /// </summary>
    [UsedImplicitly]
    public class BannerAdsModel : IBannerAdsModel
    {
        [Inject] private IBannerAdsProviderService provider;
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private BannerShowSignal bannerShowSignal;
        [Inject] private BannerHideSignal bannerHideSignal;
        [Inject] private BannerClickSignal bannerClickSignal;

        public bool IsBannerShown { get; private set; }
        public float LastShownBannerHeight { get; private set; }

        /// <summary>
        /// Builds a new data object on each read, so each signal gets its own instance.
        /// </summary>
        private AdShowData BannerData => new AdShowData { placement = AdPlacement.Banner, provider = provider.ProviderID };

        [PostConstruct]
        public void PostConstruct()
        {
            provider.OnBannerShow += OnBannerShow;
            provider.OnBannerHide += OnBannerHide;
            provider.OnBannerClick += () => bannerClickSignal.Dispatch(BannerData);
        }

        public void CreateBanner()
        {
            // Checked here as well, so InitAdsCommand at startup shows nothing once ads are off.
            if (adsEnabledModel.AreAdsEnabled)
                provider.CreateBanner(AdPlacement.Banner);
        }

        public void DestroyBanner() => provider.DestroyBanner(AdPlacement.Banner);

        public void SetConsent(bool consent) => provider.SetConsent(consent);

        /// <summary>
        /// Nothing to drop: the banner keeps no callbacks.
        /// </summary>
        public void ResetCallbacks()
        {
        }

        private void OnBannerShow(float pxHeight)
        {
            IsBannerShown = true;
            LastShownBannerHeight = pxHeight;
            bannerShowSignal.Dispatch(BannerData, pxHeight);
        }

        private void OnBannerHide()
        {
            // LastShownBannerHeight keeps its value on hide; the fitting mediator reads it only
            // while IsBannerShown is true.
            IsBannerShown = false;
            bannerHideSignal.Dispatch();
        }
    }
}
