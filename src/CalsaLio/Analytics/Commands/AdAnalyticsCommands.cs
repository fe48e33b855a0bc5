/*
 * Turns ad show, result and click data into events sent to every analytics service. A show logs
 * video_started. A finished or skipped result logs video_finished and an AdImpression, and a
 * skipped result also logs video_skipped. A click logs AdClick. The show and result commands
 * return early when ads are disabled for the placement, but the click command does not check this.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics.Extensions;
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class AdClickAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private AdShowData showData;
        
        public override void Execute()
        {
            // Any placement that is not rewarded is reported as interstitial.
            string type = showData.placement.IsRewarded() ? AnalyticsCategory.Advertisement.AdType.REWARDED_VIDEO : AnalyticsCategory.Advertisement.AdType.INTERSTITIAL;
            analytics.LogEvent(Event(AnalyticsCategory.Advertisement.AD_CLICK).Parameter(AnalyticsCategory.Advertisement.AD_TYPE, type), AnalyticsServiceType.Everything);
        }
    }

    public class AdCompleteAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private AdResultData resultData;
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private ICurrencyBonusModel currencyBonusModel;
        
        public override void Execute()
        {
            // Nothing is logged for a disabled placement, not even the impression.
            if (!adsEnabledModel.IsAdEnabled(resultData.placement))
            {
                return;
            }

            // Other results log nothing. A skipped ad still counts as finished and as an
            // impression, and is then also logged as skipped with value 1.
            if (resultData.result == AdResult.Finished || resultData.result == AdResult.Skipped)
            {
                LogVideoFinishEvent();
                LogAdImpressionEvent();

                if (resultData.result == AdResult.Skipped)
                {
                    LogVideoEvent(AnalyticsCategory.Monetization.VIDEO_SKIPPED, 1);
                }
            }
        }
        
        private void LogVideoFinishEvent()
        {
            int value = 1;
            // For the currency placement the value is the bonus amount waiting to be collected, so
            // an amount of 50 gives value 50. Every other placement reports 1.
            if (resultData.placement == AdPlacement.Currency)
            {
                value = currencyBonusModel.AmountToCollect;
            }
            LogVideoEvent(AnalyticsCategory.Monetization.VIDEO_FINISHED, value);
        }

        /// <summary>
        /// Uses the same level layout as AdShowAnalyticsCommand, so started, finished and skipped
        /// events carry the same ST1, ST2 and ST3.
        /// </summary>
        private void LogVideoEvent(string eventName, int value)
        {
            analytics.LogEvent(Event(eventName)
                    .ST1(AnalyticsCategory.MONETIZATION)
                    .ST2(resultData.placement.ToAnalytics())
                    .ST3(resultData.provider)
                    .Parameter(AnalyticsCategory.Monetization.Params.REWARDED, resultData.placement.IsRewarded())
                    .Value(value),
                AnalyticsServiceType.Everything);
        }

        private void LogAdImpressionEvent()
        {
            string type = resultData.placement.IsRewarded() ? AnalyticsCategory.Advertisement.AdType.REWARDED_VIDEO : AnalyticsCategory.Advertisement.AdType.INTERSTITIAL;
            analytics.LogEvent(Event(AnalyticsCategory.Advertisement.AD_IMPRESSION).Parameter(AnalyticsCategory.Advertisement.AD_TYPE, type), AnalyticsServiceType.Everything);
        }
    }
    
    public class AdShowAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private AdShowData showData;
        [Inject] private IAdsEnabledModel adsEnabledModel;

        public override void Execute()
        {
            if (!adsEnabledModel.IsAdEnabled(showData.placement))
            {
                return;
            }

            analytics.LogEvent(Event(AnalyticsCategory.Monetization.VIDEO_STARTED)
                    .ST1(AnalyticsCategory.MONETIZATION)
                    .ST2(showData.placement.ToAnalytics())
                    .ST3(showData.provider)
                    .Parameter(AnalyticsCategory.Monetization.Params.REWARDED, showData.placement.IsRewarded())
                    .Value(1),
                AnalyticsServiceType.Everything
            );
        }
    }
}
