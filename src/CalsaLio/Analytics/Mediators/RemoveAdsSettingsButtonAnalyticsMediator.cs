/*
 * Logs remove_ads_clicked under menu/options each time the remove-ads settings button raises its
 * click event.
 */
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class RemoveAdsSettingsButtonAnalyticsMediator : HMediator<RemoveAdsSettingsButton>
    {
        [Inject] IAnalyticsService analyticsService;
        [Inject] AnalyticsEventFactory eventFactory;
        
        public override void OnRegister()
        {
            // Paired with the unsubscribe in OnRemove; registering again without a removal would
            // attach a second handler and log each click twice.
            View.OnClick += LogAnalyticsEvent;
        }

        public override void OnRemove()
        {
            View.OnClick -= LogAnalyticsEvent;
        }

        void LogAnalyticsEvent()
        {
            var analyticsEvent = eventFactory.CreateEvent("remove_ads_clicked").ST1("menu").ST2("options");
            analyticsService.LogEvent(analyticsEvent);
        }
    }
}
