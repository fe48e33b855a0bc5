/*
 * Logs game_finished under the gameplay level, using the score at execution time as the event
 * value.
 */
using CalsaLio.Score.API;

namespace CalsaLio.Analytics.Commands
{
    public class GameEndAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private IScoreModel score;
        
        public override void Execute()
        {
            analytics.LogEvent(Event(AnalyticsCategory.Gameplay.GAME_FINISHED)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .Value(score.CurrentScore)
            );
        }
    }
}
