/*
 * Logs a milestone event only when the lifetime game count exactly equals 3, 5 or 10.
 */
using CalsaLio.Statistics.API;

namespace CalsaLio.Analytics.Commands
{
    public class GamesCountingAnalyticsCommand : AnalyticsCommand
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        private readonly int[] gamesToLog = new []{3, 5, 10};
        
        public override void Execute()
        {
            int games = lifetimeStatistics.GamesPlayed;
            // Scans from the largest milestone down and stops at the first one reached. With 7
            // games it stops at 5 and logs nothing; with 5 games it logs played_5_times; with 2
            // games no milestone matches.
            for (int i = gamesToLog.Length - 1; i >= 0; i--)
            {
                int gamesToCheck = gamesToLog[i];
                if (games >= gamesToCheck)
                {
                    //check this variant to avoid duplicates
                    if (games == gamesToCheck)
                    {
                        SendEvent(gamesToCheck);
                    }
                    break;
                }
            }
        }

        private void SendEvent(int gameNumber)
        {
            analytics.LogEvent(Event(string.Format(AnalyticsCategory.Gameplay.PLAYED_N_TIMES, gameNumber)).ST1(AnalyticsCategory.GAMEPLAY));
        }
    }
}
