/*
 * Logs options_clicked under menu/button when the settings button is clicked. The current game
 * state from GameStateAnalyticsModel ("menu", "pause" or "game_end") is sent as ST3.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class SettingsButtonAnalyticsMediator : HButtonMediator<SettingsButton>
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] GameStateAnalyticsModel gameStateAnalytics;
        
        protected override void OnClick()
        {
            var analyticsEvent = factory.CreateEvent("options_clicked").ST1("menu").ST2("button").ST3(gameStateAnalytics.State);
            analytics.LogEvent(analyticsEvent);
        }
    }
}
