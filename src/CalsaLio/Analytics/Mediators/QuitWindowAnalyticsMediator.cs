/*
 * Logs the quit window's lifecycle: an exit-displayed event when the mediator registers, and an
 * exit-declined event when it is removed, unless the application is quitting.
 */
using CalsaLio.Quit;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class QuitWindowAnalyticsMediator : HMediator<QuitWindow>
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;

        /// <summary>
        /// Set by OnApplicationQuit, so removal during shutdown is not counted as the player
        /// choosing to stay.
        /// </summary>
        bool isQuitting;
        
        public override void OnRegister()
        {
            var analyticsEvent = factory.CreateEvent("game_exit_displayed").ST1("menu").ST2("exit");
            analytics.LogEvent(analyticsEvent);
        }
        public override void OnRemove()
        {
            if (!isQuitting)
            {
                var analyticsEvent = factory.CreateEvent("game_exit_no").ST1("menu").ST2("exit");
                analytics.LogEvent(analyticsEvent);
            }
        }

        void OnApplicationQuit()
        {
            isQuitting = true;
        }
    }
}
