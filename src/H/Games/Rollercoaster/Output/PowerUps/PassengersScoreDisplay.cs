/*
 * Animates a passengers count icon and a floating score label for the passengers power-up. Awake
 * captures the default colors and scales, then hides the icon and count by setting their alpha to
 * zero. When the game state turns to Playing or ContinuePlaying, both slide to the top row and
 * fade in. IncreaseCount and DecreaseCount pulse, shake or fade the icon only when the count
 * really changes, and the first shown count places the icon beside the power-up button. SetScore
 * counts the label up in steps, then flies it away and raises OnScoreUpdated with the final score
 * partway through that exit.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class PassengersScoreDisplay : MonoBehaviour
    {
        /// <summary>
        /// Raised from inside the score sequence, carrying the full score, once per positive
        /// SetScore whose sequence reaches its callback time.
        /// </summary>
        public UnityEngine.Events.UnityAction<int> OnScoreUpdated;

        [SerializeField]
        private PassengersScoreDisplayConfig config;
        [SerializeField]
        private Image icon;
        [SerializeField]
        private TextMeshProUGUI countLabel;
        [SerializeField]
        private TextMeshProUGUI scoreLabel;
        [SerializeField]
        private Transform powerUpButton;
        [SerializeField]
        private GameContext gameContext;

        private GameStateController gameStateController;

        private Color iconDefaultColor;

        private Color countDefaultColor;
        private Vector2 countDefaultScale;

        private Color scoreDefaultColor;
        private Vector2 scoreDefaultScale;
        private Vector2 scoreDefaultPosition;
        /// <summary>
        /// Position and anchor stay zero until InitPosition first runs; after that, MoveTop
        /// replaces only the Y of the position.
        /// </summary>
        private Vector2 scoreDefaultAnchor;

        private bool posInitialized;
        /// <summary>
        /// Starts at -1 so that the first IncreaseCount call, even with 0, counts as a change and
        /// updates the display.
        /// </summary>
        private int count = -1;

        private void Awake()
        {
            gameStateController = gameContext.GameStateController;

            scoreDefaultColor = scoreLabel.color;
            scoreDefaultScale = scoreLabel.rectTransform.localScale;
            countDefaultScale = countLabel.rectTransform.localScale;
            countDefaultColor = countLabel.color;
            // Alpha zero hides the count and icon while they stay active; MoveTop fades them back
            // to the captured colors.
            countLabel.color = new Color(countDefaultColor.r, countDefaultColor.g, countDefaultColor.b, 0);
            iconDefaultColor = icon.color;
            icon.color = new Color(iconDefaultColor.r, iconDefaultColor.g, iconDefaultColor.b, 0);
        }

        private void OnEnable()
        {
            gameStateController.OnStateChanged += HandleGameStateChanged;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            // Every other state is ignored; both play states move the display up.
            switch (state)
            {
                case GameStateEnum.Playing:
                case GameStateEnum.ContinuePlaying:
                    MoveTop();
                    break;
            }
        }

        private void MoveTop()
        {
            // Stores the top Y in the score default, so later AnimateScore runs reset the label up
            // here rather than at its start spot.
            scoreDefaultPosition = new Vector2(scoreDefaultPosition.x, config.TopPositionY);

            scoreLabel.rectTransform.DOAnchorPosY(config.TopPositionY, config.MoveTopDuration);
            icon.rectTransform.DOAnchorPosY(config.TopPositionY, config.MoveTopDuration);
            icon.DOColor(iconDefaultColor, config.MoveTopDuration);
            countLabel.DOColor(countDefaultColor, config.MoveTopDuration);
        }

        public void SetScore(int score)
        {
            // A score of zero or less hides the label and clears its text, with no animation and
            // no OnScoreUpdated.
            var show = score > 0;
            scoreLabel.gameObject.SetActive(show);

            if (show)
            {
                AnimateScore(score);
            }
            else
            {
                scoreLabel.text = string.Empty;
            }
        }

        private void AnimateScore(int score)
        {
            // Defaults are restored first, so each run starts from the same look even though the
            // previous exit tween left the label moved, shrunk and transparent.
            scoreLabel.color = scoreDefaultColor;
            scoreLabel.rectTransform.localScale = scoreDefaultScale;
            scoreLabel.rectTransform.anchoredPosition = scoreDefaultPosition;
            scoreLabel.rectTransform.anchorMin = scoreDefaultAnchor;
            scoreLabel.rectTransform.anchorMax = scoreDefaultAnchor;

            // Each step splits ScoreAnimationInterval into a grow half and a shrink half.
            var interval = config.ScoreAnimationInterval / 2;
            var sequence = DOTween.Sequence();
            // Step is score / ScoreAnimationTimes rounded down, and at least 1. For example, score
            // 25 with 10 times gives step 2: the label shows 0, 2, 4 ... 24, then 25 in the exit
            // callback, for 12 pulses.
            var step = Mathf.Max(Mathf.FloorToInt(score / config.ScoreAnimationTimes), 1);
            UpdateScore(0);

            // The loop stops before reaching score, so the exact final value is always set by the
            // callback after the loop.
            for (var value = 0; value + step < score; value += step)
            {
                // The value is copied per iteration because a for-loop variable is shared by all
                // closures; without the copy, every callback would show the value the loop ended
                // on.
                var cacheValue = value + step;
                sequence.Append(scoreLabel.rectTransform.DOScale(config.ScoreAnimationIntervalScale, interval));

                if (config.ScaleIconWithScore)
                {
                    sequence.Join(icon.rectTransform.DOScale(config.ScoreAnimationIntervalScale, interval));
                }

                sequence.AppendCallback(() =>
                {
                    UpdateScore(cacheValue);
                });
                sequence.Append(scoreLabel.rectTransform.DOScale(scoreDefaultScale, interval));

                if (config.ScaleIconWithScore)
                {
                    sequence.Join(icon.rectTransform.DOScale(countDefaultScale, interval));
                }
            }

            // Exit phase: the text becomes the final score, then anchors, position, scale and
            // color all tween together over ScoreAnimationFadeOutDuration.
            interval = config.ScoreAnimationFadeOutDuration;
            sequence.AppendCallback(() => { scoreLabel.text = string.Format(config.ScoreFormat, score); });
            sequence.Join(scoreLabel.rectTransform.DOAnchorMin(config.ScoreAnimationFadeOutAnchor, interval));
            sequence.Join(scoreLabel.rectTransform.DOAnchorMax(config.ScoreAnimationFadeOutAnchor, interval));
            sequence.Join(scoreLabel.rectTransform.DOAnchorPos(config.ScoreAnimationFadeOutPosition, interval));
            sequence.Join(scoreLabel.rectTransform.DOScale(config.ScoreAnimationFadeOutScale, interval));
            sequence.Join(scoreLabel.DOColor(Color.clear, interval));
            // The callback fires ScoreAnimationCallbackDelay seconds after the exit phase starts.
            // For example, 12 pulses of 0.1 s give 1.2 s and an exit of 0.5 s gives a 1.7 s total;
            // with a 0.2 s delay the callback lands at 1.7 - 0.5 + 0.2 = 1.4 s.
            sequence.InsertCallback(sequence.Duration(true) - interval + config.ScoreAnimationCallbackDelay, () =>
            {
                if (OnScoreUpdated != null)
                {
                    OnScoreUpdated(score);
                }
            });
            sequence.Play();
        }

        private void UpdateScore(int score)
        {
            scoreLabel.text = string.Format(config.ScoreFormat, score);
        }

        /// <summary>
        /// Acts only on a changed value. A positive count shows the icon and label, places them on
        /// first use, and pulses the icon while the text switches at the peak of the pulse; zero or
        /// less hides both and clears the text.
        /// </summary>
        public void IncreaseCount(int value)
        {
            if (count != value)
            {
                count = value;
                var show = count > 0;
                icon.gameObject.SetActive(show);
                countLabel.gameObject.SetActive(show);

                if (show)
                {
                    InitPosition();
                    AnimateCountIncrease(count);
                }
                else
                {
                    countLabel.text = string.Empty;
                }
            }
        }

        private void InitPosition()
        {
            if (!posInitialized)
            {
                posInitialized = true;
                // Runs once: moves the icon to the power-up button's world Y, shifts it by
                // StartOffsetY in anchored space, then lines the score label up with it. The
                // label's resulting position and anchor become the defaults that AnimateScore
                // resets to.
                icon.rectTransform.position = new Vector2(icon.rectTransform.position.x, powerUpButton.position.y);
                icon.rectTransform.anchoredPosition = new Vector2(icon.rectTransform.anchoredPosition.x, icon.rectTransform.anchoredPosition.y + config.StartOffsetY);
                scoreLabel.rectTransform.position = new Vector2(scoreLabel.rectTransform.position.x, icon.rectTransform.position.y);
                scoreDefaultPosition = scoreLabel.rectTransform.anchoredPosition;
                scoreDefaultAnchor = scoreLabel.rectTransform.anchorMin;
            }
        }

        private void AnimateCountIncrease(int value)
        {
            countLabel.rectTransform.localScale = countDefaultScale;

            var interval = config.CountAnimationInterval / 2;
            var sequence = DOTween.Sequence();
            sequence.Append(icon.rectTransform.DOScale(config.CountAnimationIntervalScale, interval));
            sequence.AppendCallback(() =>
            {
                UpdateCountLabel(value);
            });
            sequence.Append(icon.rectTransform.DOScale(countDefaultScale, interval));
            sequence.Play();
        }

        /// <summary>
        /// Unlike IncreaseCount, this never activates anything. A positive count updates the text
        /// at once and shakes the icon; zero or less fades both out and then hides them.
        /// </summary>
        public void DecreaseCount(int value)
        {
            if (count != value)
            {
                count = value;
                var show = count > 0;

                if (show)
                {
                    AnimateCountDecrease(count);
                }
                else
                {
                    AnimateCountFade();
                }
            }
        }

        private void AnimateCountDecrease(int value)
        {
            countLabel.rectTransform.localScale = countDefaultScale;
            UpdateCountLabel(value);

            var interval = config.CountDecreaseDuration / 2;
            var sequence = DOTween.Sequence();
            // The shake lasts half of CountDecreaseDuration, with colors flashing to the decrease
            // tint over its first quarter; they return to the defaults during the quarter after
            // the shake, for three quarters in total.
            sequence.Append(icon.rectTransform.DOShakeRotation(interval, 90f, 10, 90f, true));
            sequence.Join(icon.DOColor(config.IconDecreaseColor, interval / 2));
            sequence.Join(countLabel.DOColor(config.CountDecreaseColor, interval / 2));
            sequence.Append(icon.DOColor(iconDefaultColor, interval / 2));
            sequence.Join(countLabel.DOColor(countDefaultColor, interval / 2));
            sequence.Play();
        }

        private void AnimateCountFade()
        {
            // Fades to the decrease tints with alpha zero, and Hide then deactivates both objects.
            var sequence = DOTween.Sequence();
            var toIconColor = config.IconDecreaseColor;
            toIconColor.a = 0f;
            var toCountColor = config.CountDecreaseColor;
            toCountColor.a = 0f;
            sequence.Join(icon.DOColor(toIconColor, config.CountFadeDuration));
            sequence.Join(countLabel.DOColor(toCountColor, config.CountFadeDuration));
            sequence.AppendCallback(Hide);
        }

        private void UpdateCountLabel(int value)
        {
            countLabel.text = string.Format(config.PassengersCountFormat, value);
        }

        /// <summary>
        /// Deactivates only the icon and the count label; the score label is left untouched.
        /// </summary>
        public void Hide()
        {
            icon.gameObject.SetActive(false);
            countLabel.gameObject.SetActive(false);
        }
    }
}
