/*
 * Logs game_exited under gameplay when the restart button is clicked, with the score model's
 * current score as the event value, so the score reached before restarting is recorded.
 */
using CalsaLio.GameplayUI.Content;
using CalsaLio.Score.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class RestartButtonAnalyticsMediator : HButtonMediator<RestartButton>
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] IScoreModel score;
        
        protected override void OnClick()
        {
            var analyticsEvent = factory.CreateEvent("game_exited").ST1("gameplay").Value(score.CurrentScore);
            analytics.LogEvent(analyticsEvent);
        }
    }
}
