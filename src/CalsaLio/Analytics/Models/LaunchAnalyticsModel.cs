/*
 * Logs launch-related events. Each game restart logs back_opened with a value of 1. Through
 * PauseManager.OnPause, it logs focus_lost when the app is paused and resume with a value of 1
 * when the app returns.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class LaunchAnalyticsModel
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] GameRestartSignal gameRestart;

        public void Init()
        {
            gameRestart.AddListener(OnGameRestart);
            // OnPause is reached through the type name, so it is static, and this instance stays
            // subscribed for as long as that event holds the handler.
            PauseManager.OnPause += OnApplicationPause;
        }

        void OnGameRestart()
        {
            var analyticsEvent = factory.CreateEvent("back_opened").ST1("launch").Value(1);
            analytics.LogEvent(analyticsEvent);
        }

        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                var analyticsEvent = factory.CreateEvent("focus_lost").ST1("gameplay");
                analytics.LogEvent(analyticsEvent);
            }
            else
            {
                var analyticsEvent = factory.CreateEvent("resume").ST1("launch").Value(1);
                analytics.LogEvent(analyticsEvent);
            }
        }
    }
}
