/*
 * Logs rewarded-video progress for items that are unlocked by watching ads. After Init subscribes
 * to the ad item video signals, each video start or completion is sent in the same shape. Every
 * event carries bonus/custom, the watched and required ad counts read from the ad items model at
 * that moment, and the item id in analytics form.
 */
using CalsaLio.API;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.AdItems.Signals;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class AdItemsAnalyticsModel
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] IAdItemsModel adItemsModel;

        [Inject] OnAdItemVideoStartedSignal onAdItemVideoStartedSignal;
        [Inject] OnAdItemVideoCompletedSignal onAdItemVideoCompletedSignal;

        public void Init()
        {
            onAdItemVideoStartedSignal.AddListener(LogAdItemVideoStarted);
            onAdItemVideoCompletedSignal.AddListener(LogAdItemVideoCompleted);
        }

        void LogAdItemVideoCompleted(CustomizationID customizationID)
        {
            LogAdItemEvent(customizationID, "preset_ad_finished");
        }

        void LogAdItemVideoStarted(CustomizationID customizationID)
        {
            LogAdItemEvent(customizationID, "preset_ad_clicked");
        }

        void LogAdItemEvent(CustomizationID customizationID, string eventName)
        {
            // Counts are read when the signal arrives; e.g. an item that needs 3 ads, with 1
            // already watched, is sent as 1 of 3.
            var totalCount = adItemsModel.GetAdsToWatchCount(customizationID);
            var currentCount = adItemsModel.GetWatchedAdsCount(customizationID);

            var analyticsEvent = factory.CreateEvent(eventName)
                .ST1("bonus")
                .ST2("custom")
                .Parameter("preset_videos_completed", currentCount)
                .Parameter("preset_videos_to_complete", totalCount)
                .Parameter("item_to_unlock_id", customizationID.ToAnalytics());
            analytics.LogEvent(analyticsEvent);
        }
    }
}
