using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Content.Continue;
using JetBrains.Annotations;

namespace CalsaLio.Core.Models
{
    /// <summary>
    /// A loss: records its reason and counts it, dispatches GameLostSignal, then offers a continue;
    /// when none is offered the game ends (GameEndSignal). The count restarts with each game.
    /// </summary>
    [UsedImplicitly]
    public class GameEndModel : IGameEndModel
    {
        [Inject]
        private GameLostSignal gameLost;

        [Inject]
        private GameEndSignal gameEnd;

        [Inject]
        private IContinueTimerModel continueTimer;

        public GameEndModel(GameStartSignal gameStart, GameRestartSignal gameRestart)
        {
            gameStart.AddListener(ResetCount);
            gameRestart.AddListener(ResetCount);
        }

        public string DeathReason { get; set; }
        public int DeathsDuringGameplayCount { get; set; }

        public void TryEndGame(string reason = null)
        {
            DeathReason = reason;
            DeathsDuringGameplayCount++;
            gameLost.Dispatch();

            if (!continueTimer.TryStartTimer())
            {
                gameEnd.Dispatch();
            }
        }

        private void ResetCount()
        {
            DeathsDuringGameplayCount = 0;
        }
    }
}
