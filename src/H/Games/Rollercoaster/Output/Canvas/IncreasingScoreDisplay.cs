/*
 * Shows the running score of a trick in a label that pops on every positive update, then either
 * fades out on completion or shrinks into the cancel colour on cancel. The flight and looped score
 * controllers feed the same handlers, and only the flight controller raises the perfect events,
 * which tint the label with the perfect colour. Start records the label's resting scale, anchor
 * and position and hides the label. Deactivate, called at the end of the finish and cancel
 * sequences, restores those values so the next trick starts from the same layout. The colour is
 * not restored there; the next update tweens it back.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Gameplay.Scores;
using TMPro;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Canvas
{
    public class IncreasingScoreDisplay : MonoBehaviour
    {
        [Header("Settings")] [SerializeField] private IncreaseingScoreDisplayConfig config;
        [Header("Dependencies")] [SerializeField] private TextMeshProUGUI scoreLabel;
        [SerializeField] private FlightScoreController flightScoreController;
        [SerializeField] private LoopedScoreController loopedScoreController;

        /// <summary>
        /// Captured once in Start. Deactivate puts back scale, anchors and position, but not
        /// colour.
        /// </summary>
        private Color defaultColor;
        private Vector2 defaultScale;
        private Vector2 defaultAnchor;
        private Vector2 defaultPosition;

        private void Start()
        {
            defaultColor = scoreLabel.color;
            defaultScale = scoreLabel.rectTransform.localScale;
            defaultAnchor = scoreLabel.rectTransform.anchorMin;
            // This is the world-space position, and Deactivate restores it through the same
            // property.
            defaultPosition = scoreLabel.rectTransform.position;
            
            // The label stays hidden until the first positive score arrives.
            scoreLabel.gameObject.SetActive(false);
        }

        private void OnEnable()
        {
            flightScoreController.OnScoreUpdated += ProcessScoreUpdated;
            flightScoreController.OnSimpleScored += ProcessSimpleScored;
            flightScoreController.OnScoreCanceled += ProcessScoreCanceled;
            flightScoreController.OnPerfectScoreUpdated += ProcessPerfectScoreUpdated;
            flightScoreController.OnPerfectScored += ProcessPerfectScored;

            // The looped controller has no perfect events, so loop scores always use the default
            // colour.
            loopedScoreController.OnScoreUpdated += ProcessScoreUpdated;
            loopedScoreController.OnSimpleScored += ProcessSimpleScored;
            loopedScoreController.OnScoreCanceled += ProcessScoreCanceled;
        }

        private void OnDisable()
        {
            // Unity's == reports destroyed objects as null, so a controller destroyed before this
            // component is skipped instead of throwing.
            if (flightScoreController != null)
            {
                flightScoreController.OnScoreUpdated -= ProcessScoreUpdated;
                flightScoreController.OnSimpleScored -= ProcessSimpleScored;
                flightScoreController.OnScoreCanceled -= ProcessScoreCanceled;
                flightScoreController.OnPerfectScoreUpdated -= ProcessPerfectScoreUpdated;
                flightScoreController.OnPerfectScored -= ProcessPerfectScored;
            }

            if (loopedScoreController != null)
            {
                loopedScoreController.OnScoreUpdated -= ProcessScoreUpdated;
                loopedScoreController.OnSimpleScored -= ProcessSimpleScored;
                loopedScoreController.OnScoreCanceled -= ProcessScoreCanceled;
            }
        }

        private void ProcessScoreUpdated(int score)
        {
            UpdateScore(score, defaultColor);
        }        
        
        private void ProcessPerfectScoreUpdated(int score)
        {
            UpdateScore(score, config.PerfectColor);
        }

        /// <summary>
        /// Scores of zero or below change nothing. Otherwise the label grows for half of
        /// UpdateScoreDuration, the text is swapped at the peak, and it shrinks back for the other
        /// half. For example, 0.4 gives 0.2 s up, new text at 0.2 s, then 0.2 s down.
        /// </summary>
        private void UpdateScore(int score, Color color)
        {
            if (score > 0)
            {
                scoreLabel.gameObject.SetActive(true);
                Sequence sequence = DOTween.Sequence();

                float duration = config.UpdateScoreDuration / 2;
                sequence.Append(scoreLabel.rectTransform.DOScale(config.UpdateScoreScale, duration));
                // This calls the int-only overload, which only writes the text, so there is no
                // recursion.
                sequence.AppendCallback(() => UpdateScore(score));
                sequence.Append(scoreLabel.rectTransform.DOScale(defaultScale, duration));
                // The colour tween is added only when the colour differs, so repeated updates in
                // the same colour add no tween.
                if (scoreLabel.color != color)
                {
                    // Inserted at time 0, so it runs alongside the scale-up instead of after it.
                    sequence.Insert(0f, scoreLabel.DOColor(color, config.UpdateColorDuration));
                }

                sequence.Play();
            }
        }

        /// <summary>
        /// Runs whatever the current score is. Scale, colour and the optional move play together,
        /// then the label is hidden and reset.
        /// </summary>
        private void ProcessScoreCanceled()
        {
            Sequence sequence = DOTween.Sequence();
            float duration = config.CancelScoreDuration;
            sequence.Append(scoreLabel.rectTransform.DOScale(config.CancelScoreScale, duration));
            sequence.Join(scoreLabel.DOColor(config.CanceledColor, duration));

            if (config.CancelScoreMoveEnabled)
            {
                // Setting both anchors to the same point collapses them, so the anchored position
                // below is measured from that single point.
                sequence.Join(scoreLabel.rectTransform.DOAnchorMin(config.CancelScoreAnchor, duration, false));
                sequence.Join(scoreLabel.rectTransform.DOAnchorMax(config.CancelScoreAnchor, duration, false));
                sequence.Join(scoreLabel.rectTransform.DOAnchorPos(config.CancelScorePosition, duration, false));
            }
            
            sequence.AppendCallback(Deactivate);
            sequence.Play();
        }
        
        private void ProcessSimpleScored(int score)
        {
            CompleteScore(score);
        }
        
        private void ProcessPerfectScored(int score)
        {
            CompleteScore(score);
        }

        /// <summary>
        /// The final text is written at once, without the pop, before the label grows and fades to
        /// fully transparent.
        /// </summary>
        private void CompleteScore(int score)
        {
            UpdateScore(score);
            Sequence sequence = DOTween.Sequence();
            float duration = config.CompleteScoreDuration;
            sequence.Append(scoreLabel.rectTransform.DOScale(config.CompleteScoreScale, duration));
            sequence.Join(scoreLabel.DOColor(Color.clear, duration));

            if (config.CompleteScoreMoveEnabled)
            {
                sequence.Join(scoreLabel.rectTransform.DOAnchorMin(config.CompleteScoreAnchor, duration, false));
                sequence.Join(scoreLabel.rectTransform.DOAnchorMax(config.CompleteScoreAnchor, duration, false));
                sequence.Join(
                    scoreLabel.rectTransform.DOAnchorPos(config.CompleteScorePosition, duration, false));
            }
            
            sequence.AppendCallback(Deactivate);
            sequence.Play();
        }

        private void UpdateScore(int score)
        {
            // ScoreFormat is a composite format string, and the score fills its {0} slot.
            scoreLabel.text = string.Format(config.ScoreFormat, score);
        }

        private void Deactivate()
        {
            scoreLabel.gameObject.SetActive(false);
            scoreLabel.rectTransform.localScale = defaultScale;
            // Both anchors get the saved anchorMin, so the original layout only comes back if the
            // label started with both anchors at one point.
            scoreLabel.rectTransform.anchorMin = defaultAnchor;
            scoreLabel.rectTransform.anchorMax = defaultAnchor;
            scoreLabel.rectTransform.position = defaultPosition;
        }
    }
}
