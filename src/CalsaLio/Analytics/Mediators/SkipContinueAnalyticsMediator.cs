/*
 * Logs the continue screen's skip button: a shown event when the button is enabled, and a click
 * event when it is pressed.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class SkipContinueAnalyticsMediator : HButtonMediator<SkipContinueButton>
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] ContinueAnalyticsModel continueAnalytics;
        
        protected override void OnClick()
        {
            var analyticsEvent = factory.CreateEvent("no_thanks_button_click").ST1("gameplay").ST2("continue");
            analytics.LogEvent(analyticsEvent);
        }

        void OnEnable()
        {
            // The shown event is logged only after ContinueAnalyticsModel has received its first
            // GameStartSignal; enables before that are not counted.
            if (continueAnalytics.CanLogContinue)
            {
                var analyticsEvent = factory.CreateEvent("no_thanks_button_shown").ST1("gameplay").ST2("continue");
                analytics.LogEvent(analyticsEvent);
            }
        }
    }
}
