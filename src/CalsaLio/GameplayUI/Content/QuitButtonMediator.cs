/*
 * Keeps the quit button in step with the game state: it is hidden on game start and shown after a
 * restart or a loss. A click opens the quit window.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.Content
{
    public class QuitButtonMediator : HButtonMediator<QuitButton>
    {
        [Inject] private GameStartSignal gameStart;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private GameLostSignal gameLost;

        [Inject] private WindowFactory windowFactory;

        public override void OnRegister()
        {
            base.OnRegister();
            gameStart.AddListener(Hide);
            gameRestart.AddListener(Show);
            gameLost.AddListener(Show);

            // The button is shown as soon as the mediator registers, before any game signal
            // arrives.
            View.Show(0, true);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            gameStart.RemoveListener(Hide);
            gameRestart.RemoveListener(Show);
            gameLost.RemoveListener(Show);
        }

        protected override void OnClick() 
            => windowFactory.CreateWindow<QuitWindow>().Show(0);
    }
}
