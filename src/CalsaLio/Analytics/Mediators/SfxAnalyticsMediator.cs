/*
 * Logs sound_turned_on or sound_turned_off under menu/options each time the sound effects switch
 * is toggled. The name follows the toggle's new value, e.g. true gives sound_turned_on.
 */
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class SfxAnalyticsMediator : HToggleMediator<SfxSwitch>
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        protected override void OnClick(bool value)
        {
            LogEvent(value ? "sound_turned_on" : "sound_turned_off");
        }
        
        void LogEvent(string eventName)
        {
            var analyticsEvent = factory.CreateEvent(eventName).ST1("menu").ST2("options");
            analytics.LogEvent(analyticsEvent);
        }
    }
}
