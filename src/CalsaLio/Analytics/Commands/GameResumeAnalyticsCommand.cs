/*
 * Logs game_resumed under the gameplay level, using the score at the moment of resuming as the
 * event value.
 */
using CalsaLio.Score.API;

namespace CalsaLio.Analytics.Commands
{
    public class GameResumeAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private IScoreModel score;
        
        public override void Execute()
        {
            analytics.LogEvent(Event(AnalyticsCategory.Gameplay.GAME_RESUMED)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .Value(score.CurrentScore)
            );
        }
    }
}
