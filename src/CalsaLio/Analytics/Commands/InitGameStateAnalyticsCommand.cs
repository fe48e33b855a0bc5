/*
 * Starts the game state analytics model by calling its Init once per execution.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class InitGameStateAnalyticsCommand : HCommand
    {
        [Inject] private GameStateAnalyticsModel gameStateAnalytics;
        
        public override void Execute()
        {
            gameStateAnalytics.Init();
        }
    }
}
