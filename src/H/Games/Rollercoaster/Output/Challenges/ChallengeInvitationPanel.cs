/*
 * Shows a challenge invitation panel and a pointer arrow on some game starts. The decision uses
 * counters of games played, challenges started and challenges completed, which persist in the
 * custom save. Texts and rules come from a local config, which Awake can replace with a remote
 * one. The counters are loaded in Start, incremented by gameplay and challenge events, and saved
 * on destroy.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using CalsaLio.API;
using CalsaLio.Config;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Challenges {
    public class ChallengeInvitationPanel : MonoBehaviour {
        [SerializeField] private ChallengeInvitationPanelConfig config;
        [SerializeField] private Animator arrowAnimator;
        [SerializeField] private Animator animator;
        [SerializeField] private Button exitButton;
        [SerializeField] private Button actionButton;
        [SerializeField] private TextMeshProUGUI title;
        [SerializeField] private TextMeshProUGUI description;
        [SerializeField] private TextMeshProUGUI actionButtonText;
        [SerializeField] private GameplayController gameplayController;
        [SerializeField] private GameContext gameContext;
        private ChallengeInvitationData invitationData;

        private void Awake() {
            // The remote config replaces the serialized one only when IsRemote is set and the
            // fetch returned an object.
            if (config.IsRemote) {
                ChallengeInvitationPanelConfig remoteConfig = HApi.Utils.GetConfig<ChallengeInvitationPanelConfig>();
                if (remoteConfig != null) {
                    config = remoteConfig;
                }
            }

            InitTexts();
            InitButtons();
        }

        private void InitTexts() {
            title.text = config.Title;
            description.text = config.Description;
            actionButtonText.text = config.Button;
        }

        private void InitButtons() {
            exitButton.gameObject.SetActive(config.ShowExitButton);
            exitButton.onClick.AddListener(HandleExitButtonClicked);
            actionButton.onClick.AddListener(HandleActionButtonClicked);
        }

        /// <summary>
        /// Both buttons only hide the panel, by clearing the animator's shown flag.
        /// </summary>
        private void HandleExitButtonClicked() {
            animator.SetBool("shown", false);
        }

        private void HandleActionButtonClicked() {
            animator.SetBool("shown", false);
        }

        private void Start() {
            invitationData = HApi.Gameplay.GetCustomSave<ChallengeInvitationData>();
            // With no save, every counter starts from a fresh ChallengeInvitationData.
            if (invitationData == null) {
                invitationData = new ChallengeInvitationData();
            }

            // && binds tighter than ||, so this reads as (flag and no completed challenge) or no
            // started challenge. For example, with 3 started, 0 completed and the flag off, the
            // panel is not shown.
            if (config.ShowWhenNoChallengeComplted && invitationData.ChallengesCompleted <= 0 ||
                invitationData.ChallengesStarted <= 0) {
                // Skipping zero games keeps 0 % interval == 0 from showing the panel on first
                // launch. Both intervals must be non-zero, since an integer remainder by zero
                // throws.
                if (invitationData.GamesPlayed > 0) {
                    // With ShowPanelInterval 3, the panel appears when GamesPlayed is 3, 6, 9 and
                    // so on.
                    if (invitationData.GamesPlayed % config.ShowPanelInterval == 0) {
                        animator.SetBool("shown", true);
                    }

                    if (invitationData.GamesPlayed % config.ShowArrowInterval == 0) {
                        arrowAnimator.SetBool("shown", true);
                    }
                }
            }
        }

        private void OnDestroy() {
            HApi.Gameplay.SetCustomSave(invitationData);
        }

        private void OnEnable() {
            gameplayController.OnGameStarted += HandleGameStarted;
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
            gameContext.ChallengeController.OnChallengeCompleted += HandleChallengeCompleted;
        }

        private void OnDisable() {
            if (gameplayController != null) {
                gameplayController.OnGameStarted -= HandleGameStarted;
            }

            if (gameContext != null) {
                gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
                gameContext.ChallengeController.OnChallengeCompleted -= HandleChallengeCompleted;
            }
        }

        /// <summary>
        /// The count rises when a game starts and is saved on destroy, so the next Start sees the
        /// new value.
        /// </summary>
        private void HandleGameStarted() {
            invitationData.GamesPlayed++;
            arrowAnimator.SetBool("shown", false);
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type) {
            invitationData.ChallengesStarted++;
            arrowAnimator.SetBool("shown", false);
        }

        private void HandleChallengeCompleted() {
            invitationData.ChallengesCompleted++;
        }
    }
}
