/*
 * Shows a "value / target" counter for target-value-based challenges. Activation decides
 * visibility and writes the starting text. Each value update rewrites the text and reapplies the
 * result styling. Completion and failure events recolor the text and play a punch or shake tween,
 * reading the controller's completed and failed flags.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Challenges {
    public class ChallengeTargetValueDisplay : MonoBehaviour {
        [SerializeField] private ChallengeTargetValueDisplayConfig config;
        [SerializeField] private TextMeshProUGUI text;
        [SerializeField] private GameContext gameContext;

        private Color defaultColor;

        private void Start() {
            // The inspector color is captured before any recoloring, so the
            // neither-completed-nor-failed case can restore it.
            defaultColor = text.color;
            text.gameObject.SetActive(false);
        }

        private void OnEnable() {
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
            gameContext.ChallengeController.OnTargetValueUpdated += HandleTargetValueUpdated;
            gameContext.ChallengeController.OnChallengeCompleted += HandleChallengeCompleted;
            gameContext.ChallengeController.OnChallengeFailed += HandleChallengeFailed;
        }

        /// <summary>
        /// Unlike the progress display, this unsubscribes without checking gameContext for null.
        /// </summary>
        private void OnDisable() {
            gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
            gameContext.ChallengeController.OnTargetValueUpdated -= HandleTargetValueUpdated;
            gameContext.ChallengeController.OnChallengeCompleted -= HandleChallengeCompleted;
            gameContext.ChallengeController.OnChallengeFailed -= HandleChallengeFailed;
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type) {
            // Only target-value-based challenges show the counter; for any other challenge the
            // text object stays inactive.
            var active = gameContext.ChallengeController.CurrentChallenge.IsTargetValueBased();
            text.gameObject.SetActive(active);

            if (active) {
                // The counter starts at zero; with the default format and a target of 5 it reads
                // "0 / 5".
                text.text = string.Format(config.Format, 0, gameContext.ChallengeController.CurrentChallenge.TargetValue);
            }
        }

        private void HandleTargetValueUpdated(int value, int target) {
            // The shown value is capped at the target, so a value of 7 against a target of 5 reads
            // "5 / 5".
            text.text = string.Format(config.Format, Mathf.Min(value, target), target);
            // Styling runs on every update, so once the challenge is completed or failed, each
            // further update plays the punch or shake again.
            UpdateAppearance();
        }

        private void HandleChallengeCompleted() {
            UpdateAppearance();
        }

        private void HandleChallengeFailed() {
            UpdateAppearance();
        }

        private void UpdateAppearance() {
            // Completed is checked before failed; otherwise the default color returns with no
            // tween.
            if (gameContext.ChallengeController.ChallengeCompleted) {
                text.color = config.CompletedColor;
                text.transform.DOPunchScale(config.CompletionPunch.Punch, config.CompletionPunch.Duration,
                    config.CompletionPunch.Vibrato, config.CompletionPunch.Elasticity);
            } else if (gameContext.ChallengeController.ChallengeFailed) {
                text.color = config.FailedColor;
                text.transform.DOShakePosition(config.FailShake.Duration, config.FailShake.Strength,
                    config.FailShake.Vibrato, config.FailShake.Randomness, config.FailShake.FadeOut);
            } else {
                text.color = defaultColor;
            }
        }
    }
}
