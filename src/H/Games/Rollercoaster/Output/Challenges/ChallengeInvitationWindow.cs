/*
 * Animated window that fills its title, description and action label from a config asset, then
 * wires its buttons each time it is shown. Either button simply hides the window again.
 */
using H.Games.Rollercoaster.Common.View;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Challenges {
    public class ChallengeInvitationWindow : AnimatorView {
        [SerializeField] private ChallengeInvitationWindowConfig windowConfig;
        [SerializeField] private Button exitButton;
        [SerializeField] private Button actionButton;
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI description;
        [SerializeField] private TextMeshProUGUI actionButtonText;

        /// <summary>
        /// Texts and buttons are set up before base.Show, so the window is already filled when it
        /// appears.
        /// </summary>
        public override void Show() {
            InitTexts();
            InitButtons();
            base.Show();
        }

        private void InitTexts() {
            title.text = windowConfig.Title;
            description.text = windowConfig.Description;
            actionButtonText.text = windowConfig.Button;
        }

        private void InitButtons() {
            // When the config hides the exit button, its listener is still attached below.
            exitButton.gameObject.SetActive(windowConfig.ShowExitButton);
            exitButton.onClick.AddListener(HandleExitButtonClicked);
            actionButton.onClick.AddListener(HandleActionButtonClicked);
        }

        private void HandleExitButtonClicked() {
            Hide();
        }

        private void HandleActionButtonClicked() {
            Hide();
        }
    }
}
