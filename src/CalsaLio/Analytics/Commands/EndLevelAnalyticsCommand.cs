/*
 * Logs level_finished under the gameplay level with the common parameters and no value.
 */
namespace CalsaLio.Analytics.Commands
{
    public class EndLevelAnalyticsCommand : AnalyticsCommand
    {
        public override void Execute()
        {
            analytics.LogEvent(Event(AnalyticsCategory.Gameplay.LEVEL_FINISHED).ST1(AnalyticsCategory.GAMEPLAY));
        }
    }
}
