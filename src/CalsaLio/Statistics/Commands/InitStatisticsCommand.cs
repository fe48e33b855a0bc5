using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands {
    /// <summary>
    /// Counts the session and starts the statistics models that count from signals.
    /// </summary>
    public class InitStatisticsCommand : HCommand {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics;

        [Inject]
        private IEconomyStatistics economyStatistics;

        [Inject]
        private IGameplayStatistics gameplayStatistics;

        [Inject]
        private IChallengesWindowStatistics challengesWindowStatistics;

        public override void Execute() {
            lifetimeStatistics.SessionsCount++;
            economyStatistics.Init();
        }
    }
}
