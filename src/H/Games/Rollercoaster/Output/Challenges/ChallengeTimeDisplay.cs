/*
 * Shows the remaining or elapsed challenge time as minutes and seconds for time-based challenges.
 * Activation decides visibility and shows the controller's current Time. Each time update
 * reformats the text and reapplies the result styling. Completion and failure events recolor it
 * with a punch or shake tween.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Challenges {
    public class ChallengeTimeDisplay : MonoBehaviour {
        [SerializeField] private ChallengeTimeDisplayConfig config;
        [SerializeField] private TextMeshProUGUI text;
        [SerializeField] private GameContext gameContext;

        private Color defaultColor;

        private void Start() {
            // The inspector color is captured before any recoloring, so UpdateAppearance can
            // restore it.
            defaultColor = text.color;
            text.gameObject.SetActive(false);
        }

        private void OnEnable() {
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
            gameContext.ChallengeController.OnTimeUpdated += HandleTimeUpdated;
            gameContext.ChallengeController.OnChallengeCompleted += HandleChallengeCompleted;
            gameContext.ChallengeController.OnChallengeFailed += HandleChallengeFailed;
        }

        private void OnDisable() {
            gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
            gameContext.ChallengeController.OnTimeUpdated -= HandleTimeUpdated;
            gameContext.ChallengeController.OnChallengeCompleted -= HandleChallengeCompleted;
            gameContext.ChallengeController.OnChallengeFailed -= HandleChallengeFailed;
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type) {
            // Only time-based challenges show the text; for others it stays inactive.
            var active = gameContext.ChallengeController.CurrentChallenge.IsTimeBased();
            text.gameObject.SetActive(active);

            if (active) {
                text.text = Format(gameContext.ChallengeController.Time);
            }
        }

        private void HandleChallengeCompleted() {
            UpdateAppearance();
        }

        private void HandleChallengeFailed() {
            UpdateAppearance();
        }

        private void HandleTimeUpdated(float time) {
            text.text = Format(time);
            // Styling reapplies on every tick, so after completion or failure each tick replays
            // the tween.
            UpdateAppearance();
        }

        /// <summary>
        /// Minutes are floored and the leftover seconds rounded up; 75.2 gives 1 minute and
        /// ceil(15.2) = 16, shown as "1:16" with the default format.
        /// </summary>
        private string Format(float time) {
            var minutes = Mathf.FloorToInt(time / 60f);
            var seconds = Mathf.CeilToInt(time - minutes * 60);

            // Rounding up can reach 60: 59.5 gives 0 minutes and ceil(59.5) = 60, which rolls over
            // to "1:00" rather than "0:60".
            if (seconds == 60) {
                minutes++;
                seconds = 0;
            }

            return string.Format(config.Format, minutes, seconds);
        }

        private void UpdateAppearance() {
            // Completed wins over failed; otherwise the default color returns.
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
