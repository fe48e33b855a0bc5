/*
 * Pauses the game when the pause button is clicked. It also pauses when the application loses
 * focus while the button is visible.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
    public class PauseButtonMediator : HButtonMediator<PauseButton>
    {
        [Inject] private GamePauseSignal gamePause;

        public override void OnRegister()
        {
            base.OnRegister();
            PauseManager.OnFocus += OnApplicationFocus;
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            // Focus changes are ignored while the button is hidden, and regaining focus never
            // dispatches the signal.
            if (View.IsVisible && !hasFocus)
                gamePause.Dispatch();
        }

        protected override void OnClick() => gamePause.Dispatch();

        public override void OnRemove()
        {
            base.OnRemove();
            // The static focus event is unsubscribed here so that a removed mediator is no longer
            // called.
            PauseManager.OnFocus -= OnApplicationFocus;
        }
    }
}
