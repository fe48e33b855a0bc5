/*
 * Logs options_closed when the settings window closes and tags it with the game state at that
 * moment as ST2; WindowAnalyticsMediatorBase decides when LogCloseEvent runs.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Analytics.Models;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class SettingsWindowAnalyticsMediator : WindowAnalyticsMediatorBase<SettingsWindow>
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] GameStateAnalyticsModel gameStateAnalytics;
        
        protected override void LogCloseEvent()
        {
            var analyticsEvent = factory.CreateEvent("options_closed").ST1("menu").ST2(gameStateAnalytics.State);
            analytics.LogEvent(analyticsEvent);
        }
    }
}
