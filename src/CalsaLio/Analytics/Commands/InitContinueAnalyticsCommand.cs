/*
 * Starts the continue analytics model by calling its Init once per execution.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class InitContinueAnalyticsCommand : HCommand
    {
        [Inject] private ContinueAnalyticsModel continueAnalytics;
        public override void Execute()
        {
            continueAnalytics.Init();
        }
    }
}
