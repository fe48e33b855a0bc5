/*
 * On each perfect landing reported by the landing controller, places a circle sprite at the
 * target's position. It starts the circle at zero scale with its original colour, then tweens it
 * to the configured scale and colour over the show duration before deactivating it. Awake captures
 * the original colour, and each show restores it, so a repeat does not begin from the last tween's
 * end colour.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class PerfectCircle : MonoBehaviour
    {
        [SerializeField]
        private PlayerLandingController playerLandingController;

        [SerializeField]
        private Transform target;

        [SerializeField]
        private SpriteRenderer circle;
        
        [SerializeField]
        private PerfectCircleConfig config;

        private Color defaultCircleColor;

        private void Awake()
        {
            defaultCircleColor = circle.color;
        }

        private void OnEnable()
        {
            playerLandingController.OnPerfectLanded += ProcessPlayerPerfectLanded;
        }

        private void OnDisable()
        {
            if (playerLandingController != null)
            {
                playerLandingController.OnPerfectLanded -= ProcessPlayerPerfectLanded;
            }
        }

        private void ProcessPlayerPerfectLanded()
        {
            circle.transform.position = target.transform.position;
            circle.transform.localScale = Vector2.zero;
            circle.color = defaultCircleColor;
            circle.gameObject.SetActive(true);

            var seq = DOTween.Sequence();
            seq.Append(circle.transform.DOScale(Vector2.one * config.TargetScale, config.ShowDuration));
            // Join runs the colour tween alongside the scale tween, so the hide callback fires
            // once both have finished.
            seq.Join(circle.DOColor(config.TargetColor, config.ShowDuration).SetEase(Ease.OutQuad));
            seq.AppendCallback(() => circle.gameObject.SetActive(false));
        }
    }
}
