using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Configs;
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models
{
    /// <summary>
    /// Shows an interstitial after a death or level once enough of them and enough time passed since
    /// the last one, and never while ads are off.
    /// </summary>
    [UsedImplicitly]
    public class InterstitialsDisplayModel
    {
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private ISessionStatistics sessionStatistics;
        [Inject] private IConfigService configService;

        /// <summary>
        /// onComplete runs once the ad ends, or at once when none shows.
        /// </summary>
        public void TryShowAd(AdPlacement placement, UnityAction onComplete)
        {
            var config = configService.GetConfig<InterstitialsConfig>();
            var deathsAndLevels = sessionStatistics.AdsDeathsAndLevelsStatistics;
            var time = sessionStatistics.AdsTimeStatistics;
            deathsAndLevels.Count++;

            if (!adsEnabledModel.IsAdEnabled(placement)
                || deathsAndLevels.Count < config.DeathsAndLevelsBetweenAds
                || Time.unscaledTime - time.LastAdTime < config.SecondsBetweenAds)
            {
                onComplete.Dispatch();
                return;
            }

            if (fullscreenAdsModel.TryShowAd(placement, finished => onComplete.Dispatch()))
            {
                deathsAndLevels.Count = 0;
                time.LastAdTime = Time.unscaledTime;
            }
        }
    }
}
