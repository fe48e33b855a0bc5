/*
 * Shows or hides a gameplay-UI element as the game moves between states. OnRegister maps each game
 * signal to a GameplayUIState, and every change re-checks visibility against the visibility config
 * for the view's type and state, the onboarding model and the feature-enabled model. State starts
 * at Menu, so the first Refresh applies the menu rules.
 */
using System;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Config;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Onboarding.Implementation.Models;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Utils
{
    /// <summary>
    /// Follows the game state through the game signals and shows the element only while the
    /// config lists it for that state, onboarding allows it and its feature is enabled.
    /// </summary>
    public class GameplayUIVisibilityMediator : HMediator<GameplayUIVisibility>
    {
        [Inject] private IConfigService configService;
        [Inject] private IOnboardingModel onboardingModel;
        [Inject] private UIFeatureEnabledModel featureEnabledModel;

        [Inject] private GameStartSignal gameStart;
        [Inject] private GamePauseSignal gamePause;
        [Inject] private GameResumeSignal gameResume;
        [Inject] private OnContinueStartSignal continueStart;
        [Inject] private GameContinueSignal gameContinue;
        [Inject] private GameEndSignal gameEnd;
        [Inject] private GameRestartSignal gameRestart;

        private GameplayUIState state = GameplayUIState.Menu;

        /// <summary>
        /// These are kept in fields so OnRemove can remove the same delegate instances that were
        /// added. A new lambda written there would not match them, and the listeners would stay
        /// attached.
        /// </summary>
        private Action onGameplay, onPause, onContinue, onGameEnd, onMenu;

        public override void OnRegister()
        {
            onGameplay = () => SetState(GameplayUIState.Gameplay);
            onPause = () => SetState(GameplayUIState.Pause);
            onContinue = () => SetState(GameplayUIState.Continue);
            onGameEnd = () => SetState(GameplayUIState.GameEnd);
            onMenu = () => SetState(GameplayUIState.Menu);
            // Start, resume and continue all return to Gameplay. Restart goes back to Menu, not
            // Gameplay.
            gameStart.AddListener(onGameplay);
            gameResume.AddListener(onGameplay);
            gameContinue.AddListener(onGameplay);
            gamePause.AddListener(onPause);
            continueStart.AddListener(onContinue);
            gameEnd.AddListener(onGameEnd);
            gameRestart.AddListener(onMenu);
            Refresh();
        }

        public override void OnRemove()
        {
            gameStart.RemoveListener(onGameplay);
            gameResume.RemoveListener(onGameplay);
            gameContinue.RemoveListener(onGameplay);
            gamePause.RemoveListener(onPause);
            continueStart.RemoveListener(onContinue);
            gameEnd.RemoveListener(onGameEnd);
            gameRestart.RemoveListener(onMenu);
        }

        private void SetState(GameplayUIState newState)
        {
            state = newState;
            Refresh();
        }

        private void Refresh()
        {
            var type = View.Type;
            // All three checks must pass, and any false one hides the view. The config is fetched
            // again on each refresh instead of being cached.
            if (configService.GetConfig<GameplayUIVisibilityConfig>().IsVisible(type, state)
                && onboardingModel.CanShow(type) && featureEnabledModel.IsEnabled(type))
                View.Show();
            else
                View.Hide();
        }
    }
}
