/*
 * Keeps a cached, comma-separated list of rewarded ad placement names for analytics that reflects
 * whether ads are enabled. Init hooks both the ads-status event and the RemoveAdsConfig change
 * event, and each one rebuilds the string. If neither has fired, the property builds the string on
 * its first read. With ads enabled, every rewarded placement is listed; with ads disabled, only
 * those the config neither makes free nor hides after ads are removed.
 */
using System;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Configs;
using CalsaLio.Config;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class AdsEnabledAnalyticsModel
    {
        [Inject] IAdsEnabledModel adsEnabledModel;

        [Inject] IConfigService configService;
        RemoveAdsConfig config;
        
        /// <summary>
        /// Null means the string is not built yet. An empty result is an empty string, so it is not
        /// rebuilt on every read.
        /// </summary>
        string rewardedAdsString;
        public string RewardAdsStringForAnalytics
        {
            get
            {
                if (rewardedAdsString == null)
                {
                    GenerateRewardedAdsString(adsEnabledModel.AreAdsEnabled);
                }
                return rewardedAdsString;
            }
        }

        void GenerateRewardedAdsString(bool newAdsStatus)
        {
            rewardedAdsString = GenerateString(newAdsStatus);
        }

        void OnChanged(AbstractConfig newConfig)
        {
            GenerateRewardedAdsString(adsEnabledModel.AreAdsEnabled);
        }

        string GenerateString(bool adsStatus)
        {
            var adPlacements = Enum.GetValues(typeof(AdPlacement)).Cast<AdPlacement>();
            var rewardedAdPlacements = adsStatus
                ? adPlacements.Where(x => x.IsRewarded()) //If ads are enabled all rewarded ads should be displayed
                : adPlacements.Where(x => x.IsRewarded() && CanRewardedBeShown(x)); //Otherwise select only that can be rendered with remove ads
            // Format "G" gives each enum member's name; e.g. rewarded placements A and B join to
            // "A,B".
            var rewardedPlacementNames = rewardedAdPlacements.Select(placement => placement.ToString("G")).ToArray();
            return string.Join(",", rewardedPlacementNames);
        }

        /// <summary>
        /// Reads config, which is set only in Init, so the ads-disabled path needs Init to have run
        /// first.
        /// </summary>
        bool CanRewardedBeShown(AdPlacement placement)
        {
            return !config.FreePlacementsWithRemoveAdsMask.EnumHasFlag(placement.GetRewardedAdsMask()) &&
                   !config.PlacementsHiddenAfterRemoveAds.EnumHasFlag(placement.GetRewardedAdsMask());
        }
        
        public void Init()
        {
            adsEnabledModel.AdsStatusChangedEvent += GenerateRewardedAdsString;
            config = configService.GetConfig<RemoveAdsConfig>();
            config.OnChanged += OnChanged;
        }

        ~AdsEnabledAnalyticsModel()
        {
            adsEnabledModel.AdsStatusChangedEvent -= GenerateRewardedAdsString;
            if (config != null)
            {
                config.OnChanged -= OnChanged;
            }
        }
    }
}
