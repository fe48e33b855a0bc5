/*
 * Shows a progress bar for challenges whose part is limited, filled by the ratio of the player's
 * distance to the challenge distance. Activation decides visibility and stores the target
 * distance; Update then refreshes the fill every frame while the bar is visible. Completion,
 * failure and continue events recolor the bar and play a punch or shake tween. InitForContinue
 * re-reads the target after a continue.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Common;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Challenges {
    public class ChallengeProgressDisplay : MonoBehaviour, IContinueAware {
        /// <summary>
        /// Colors and tweens come from the time display's config type.
        /// </summary>
        [SerializeField] private ChallengeTimeDisplayConfig config;
        [SerializeField] private GameObject progressBar;
        [SerializeField] private Image progressBarFill;
        [SerializeField] private GameContext gameContext;

        /// <summary>
        /// Cached in Awake so that OnEnable, which Unity runs after Awake on the same component,
        /// can subscribe to it.
        /// </summary>
        private ChallengeController challengeController;
        private Color defaultColor;
        private float targetDistance;

        private void Awake() {
            challengeController = gameContext.ChallengeController;
        }

        private void Start() {
            // The inspector color is captured before any event recolors the fill, so
            // UpdateAppearance can restore it.
            defaultColor = progressBarFill.color;
            progressBar.gameObject.SetActive(false);
        }

        private void OnEnable() {
            challengeController.OnChallengeActivated += HandleChallengeActivated;
            challengeController.OnChallengeCompleted += HandleChallengeCompleted;
            challengeController.OnChallengeFailed += HandleChallengeFailed;
            challengeController.OnChallengeContinued += HandleChallengeContinued;
        }

        private void OnDisable() {
            // Only gameContext is null-checked; unsubscribing goes through the controller cached
            // in Awake.
            if (gameContext != null) {
                challengeController.OnChallengeActivated -= HandleChallengeActivated;
                challengeController.OnChallengeCompleted -= HandleChallengeCompleted;
                challengeController.OnChallengeFailed -= HandleChallengeFailed;
                challengeController.OnChallengeContinued -= HandleChallengeContinued;
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type) {
            // The bar is shown only when the current challenge's part data is limited, but the
            // target distance is stored either way.
            var active = gameContext.ChallengeController.CurrentChallenge.PartData.IsLimited();
            progressBar.gameObject.SetActive(active);
            targetDistance = gameContext.ChallengeController.GetChallengeDistance();

            if (active) {
                // Fill is player distance over target distance; for example 30 out of 120 gives
                // 0.25.
                progressBarFill.fillAmount = gameContext.ChallengeController.GetPlayerDistance() / targetDistance;
            }
        }

        private void HandleChallengeCompleted() {
            UpdateAppearance();
        }

        private void HandleChallengeFailed() {
            UpdateAppearance();
        }

        private void HandleChallengeContinued() {
            UpdateAppearance();
        }

        private void UpdateAppearance() {
            // Completed takes priority over failed; when neither holds, the default color comes
            // back with no tween.
            if (gameContext.ChallengeController.ChallengeCompleted) {
                progressBarFill.color = config.CompletedColor;
                progressBarFill.transform.DOPunchScale(config.CompletionPunch.Punch, config.CompletionPunch.Duration,
                    config.CompletionPunch.Vibrato, config.CompletionPunch.Elasticity);
            } else if (gameContext.ChallengeController.ChallengeFailed) {
                progressBarFill.color = config.FailedColor;
                progressBarFill.transform.DOShakePosition(config.FailShake.Duration, config.FailShake.Strength,
                    config.FailShake.Vibrato, config.FailShake.Randomness, config.FailShake.FadeOut);
            } else {
                progressBarFill.color = defaultColor;
            }
        }

        private void Update() {
            // activeInHierarchy is also false while a parent is inactive, and then the fill stops
            // updating.
            if (progressBar.gameObject.activeInHierarchy) {
                progressBarFill.fillAmount = gameContext.ChallengeController.GetPlayerDistance() / targetDistance;
            }
        }

        /// <summary>
        /// Does nothing while the bar is hidden; otherwise it takes the new target distance and
        /// refreshes the fill at once by calling Update directly.
        /// </summary>
        public void InitForContinue() {
            if (progressBar.gameObject.activeInHierarchy) {
                targetDistance = gameContext.ChallengeController.GetChallengeDistance();
                Update();
            }
        }
    }
}
