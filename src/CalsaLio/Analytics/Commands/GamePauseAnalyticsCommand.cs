/*
 * Logs game_paused under the gameplay level, using the score at the moment of pausing as the event
 * value.
 */
using CalsaLio.Score.API;

namespace CalsaLio.Analytics.Commands
{
    public class GamePauseAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private IScoreModel score;
        
        public override void Execute()
        {
            analytics.LogEvent(Event(AnalyticsCategory.Gameplay.GAME_PAUSED)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .Value(score.CurrentScore)
            );
        }
    }
}
