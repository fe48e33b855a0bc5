/*
 * Logs the terms and conditions window: gdpr_displayed when Unity calls Start, and gdpr_closed
 * with gdpr_window as ST3 each time the view raises its hide event.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class TermsAndConditionsWindowAnalyticsMediator : HMediator<TermsAndConditionsWindow>
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        void Awake()
        {
            // Subscribed in Awake, which Unity runs before Start, so the hide handler is in place
            // before the displayed event is logged.
            View.OnWindowHide += ViewOnOnWindowHide;
        }

        void ViewOnOnWindowHide()
        {
            var analyticsEvent = factory.CreateEvent("gdpr_closed").ST1("menu").ST2("options").ST3("gdpr_window");
            analytics.LogEvent(analyticsEvent);
        }

        void Start()
        {
            var analyticsEvent = factory.CreateEvent("gdpr_displayed").ST1("menu").ST2("options");
            analytics.LogEvent(analyticsEvent);
        }
    }
}
