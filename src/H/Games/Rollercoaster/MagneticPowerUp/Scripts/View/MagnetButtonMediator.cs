/*
 * Drives the magnet button and opens the magnet panel from it. Start decides visibility: the
 * button is hidden when the power-up is disabled or CanShowButton is false, and otherwise shown
 * and styled by purchase state. The button hides when play starts or a challenge activates, and it
 * restyles on each OnMagnetUpdated. Clicking it opens the panel in its non-trial form.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game;
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.View {
    public class MagnetButtonMediator : MonoBehaviour {

        [SerializeField]
        private MagnetButtonView button;

        [SerializeField]
        private MagnetPanelView view;

        [SerializeField]
        private GameContext gameContext;

        private MagnetPowerUpController magnetPowerUpController;
        private GameStateController gameStateController;
        private ChallengeController challengeController;

        private void Awake() {
            magnetPowerUpController = gameContext.MagnetPowerUpController;
            gameStateController = gameContext.GameStateController;
            challengeController = gameContext.ChallengeController;
        }

        private void OnEnable() {
            magnetPowerUpController.OnMagnetUpdated += HandleMagnetUpdated;
            gameStateController.OnStateChanged += HandleGameStateChanged;
            challengeController.OnChallengeActivated += HandleChallengeActivated;
            button.MyButton.onClick.AddListener(HandleButtonClicked);
        }

        private void OnDisable() {
            if (gameContext != null) {
                magnetPowerUpController.OnMagnetUpdated -= HandleMagnetUpdated;
                gameStateController.OnStateChanged -= HandleGameStateChanged;
                challengeController.OnChallengeActivated -= HandleChallengeActivated;
            }
            // The button reference can be null during teardown, so its listener is removed only
            // while it exists.
            if (button != null) {
                button.MyButton.onClick.RemoveListener(HandleButtonClicked);                
            }
        }

        private void HandleMagnetUpdated() {
            // A purchased magnet shows the button in its disabled form.
            button.Refresh(magnetPowerUpController.IsPurchased);
        }

        private void HandleGameStateChanged(GameStateEnum gameState) {
            if (gameState == GameStateEnum.Playing) {
                button.Hide(0f, true);
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum challengeEnum) {
            button.Hide(0f, true);
        }

        private void HandleButtonClicked() {
            // Button clicks always show the non-trial content, whatever the trial state.
            view.UpdateTrial(false);
            view.Show();
        }

        private void Start() {
            if (!magnetPowerUpController.IsEnabled) {
                button.Hide(false);
                return;
            }
            if (magnetPowerUpController.CanShowButton) {
                button.Show(0f, false);
                button.Refresh(magnetPowerUpController.IsPurchased);
            } else {
                button.Hide(false);
            }
        }
    }
}
