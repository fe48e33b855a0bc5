/*
 * On each perfect landing, places a label at a random anchored position and tilt, then replays a
 * tween that shows it, moves it to the end colour and scale, and hides it again. The sequence is
 * built once in Awake, kept alive, and restarted for every landing.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Gameplay.Player;
using TMPro;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Canvas
{
    public class PerfectDisplay : MonoBehaviour
    {
        [SerializeField] private PerfectDisplayConfig config;
        [SerializeField] private TextMeshProUGUI label;
        [SerializeField] private PlayerLandingController playerLandingController;
        
        private Sequence sequence;
        private Vector2 position;

        private void Awake()
        {
            // Zero scale is the value the scale tween records as its start, so every replay grows
            // the label from nothing.
            label.rectTransform.localScale = Vector3.zero;
            label.gameObject.SetActive(false);
            InitSequence();
        }

        private void OnEnable()
        {
            playerLandingController.OnPerfectLanded += HandlePerfectLanded;
        }

        private void OnDisable()
        {
            if (playerLandingController != null)
            {
                playerLandingController.OnPerfectLanded -= HandlePerfectLanded;
            }
        }

        private void HandlePerfectLanded()
        {
            position.x = config.PositionRangeX.GetRandom();
            position.y = config.PositionRangeY.GetRandom();
            label.rectTransform.anchoredPosition = position;
            // Quaternion.Euler takes degrees, so AngleRange is a tilt in degrees around the screen
            // axis.
            label.rectTransform.rotation = Quaternion.Euler(0f, 0f, config.AngleRange.GetRandom());
            // Restart rewinds to the recorded start values and, by default, waits out the delay
            // again.
            sequence.Restart();
        }

        private void InitSequence()
        {
            sequence = DOTween.Sequence();
            sequence.AppendCallback(() => label.gameObject.SetActive(true));
            sequence.Append(label.DOColor(config.EndColor, config.Duration));
            sequence.Join(label.rectTransform.DOScale(config.EndScale, config.Duration));
            sequence.AppendCallback(() => label.gameObject.SetActive(false));
            // The delay comes before the show callback, so the label only appears after it.
            sequence.SetDelay(config.Delay);
            // Without this the sequence would be killed on completion and Restart would have
            // nothing to replay.
            sequence.SetAutoKill(false);
            // Completing at once starts the tweens so they record their start values, and leaves
            // the label hidden until the first landing.
            sequence.Complete();
        }
    }
}
