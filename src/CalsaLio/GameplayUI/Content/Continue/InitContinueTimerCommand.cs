/*
 * Calls Init on the continue timer model, which subscribes its reset to game start and restart.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    public class InitContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer;

        public override void Execute() => continueTimer.Init();
    }
}
