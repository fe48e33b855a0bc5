using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Configs;
using CalsaLio.Config;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models
{
    /// <summary>
    /// Ads are on until remove-ads is bought (kept in prefs); a session override may change that
    /// until the next launch. With ads off, rewarded placements not listed in the config keep their
    /// ads, the free ones grant without an ad and the hidden ones go.
    /// </summary>
    [UsedImplicitly]
    public class AdsEnabledModel : IAdsEnabledModel
    {
        [Inject] private IConfigService configService;

        private readonly BoolPP adsEnabled = new BoolPP("CalsaLio.Ads.adsEnabled", true);
        private bool? sessionOverride;
        private IBannerAdsModel bannerAdsModel;

        public event UnityAction<bool> AdsStatusChangedEvent;

        public bool AreAdsEnabled => sessionOverride ?? adsEnabled.Value;

        private RemoveAdsConfig Config => configService.GetConfig<RemoveAdsConfig>();

        public void Init(IFullscreenAdsModel fullscreenAdsModel, IBannerAdsModel bannerAdsModel)
        {
            this.bannerAdsModel = bannerAdsModel;
        }

        public void EnableAds(bool isEnabled)
        {
            adsEnabled.Value = isEnabled;
            sessionOverride = null;
            OnStatusChanged();
        }

        public void TemporaryEnableAds(bool isEnabled)
        {
            sessionOverride = isEnabled;
            OnStatusChanged();
        }

        public bool IsAdEnabled(AdPlacement placement)
        {
            if (AreAdsEnabled || !placement.IsRewarded())
                return AreAdsEnabled;
            return !(Config.FreePlacementsWithRemoveAdsMask | Config.PlacementsHiddenAfterRemoveAds)
                .EnumHasFlag(placement.GetRewardedAdsMask());
        }

        public bool ShouldShowRewardedPlacement(AdPlacement placement)
            => AreAdsEnabled || !Config.PlacementsHiddenAfterRemoveAds.EnumHasFlag(placement.GetRewardedAdsMask());

        private void OnStatusChanged()
        {
            if (bannerAdsModel != null)
            {
                if (AreAdsEnabled) bannerAdsModel.CreateBanner();
                else bannerAdsModel.DestroyBanner();
            }
            AdsStatusChangedEvent.Dispatch(AreAdsEnabled);
        }
    }
}
