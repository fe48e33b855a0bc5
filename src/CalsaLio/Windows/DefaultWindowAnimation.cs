/*
 * Slides a window in from above while fading it in, and slides it out downward while fading it
 * out. Both tweens use unscaled time, so they still play when the game is paused.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Windows
{
    public class DefaultWindowAnimation : IWindowAnimation
    {
        private const float DURATION = 0.3f;

        private readonly RectTransform rectTransform;
        private readonly RectTransform parentRectTransform;
        private readonly CanvasGroup canvasGroup;

        public DefaultWindowAnimation(RectTransform rectTransform, CanvasGroup canvasGroup)
        {
            this.rectTransform = rectTransform;
            parentRectTransform = rectTransform.parent as RectTransform;
            this.canvasGroup = canvasGroup;
        }

        public float Show()
        {
            // Snaps the window to its off-screen start and full transparency before tweening, so
            // the tween always begins from there.
            rectTransform.localPosition = new Vector3(0, OffscreenPosition, 0);
            canvasGroup.alpha = 0;

            return DOTween.Sequence()
                .Join(rectTransform.DOLocalMoveY(0, DURATION).SetEase(Ease.OutBack, 1f))
                .Join(canvasGroup.DOFade(1, DURATION).SetEase(Ease.OutBack, 1f))
                .SetUpdate(true)
                .Duration();
        }

        public float Hide()
        {
            return DOTween.Sequence()
                .Join(rectTransform.DOLocalMoveY(-OffscreenPosition, DURATION).SetEase(Ease.InBack, 1f))
                .Join(canvasGroup.DOFade(0, DURATION).SetEase(Ease.InBack, 1f))
                .SetUpdate(true)
                .Duration();
        }

        /// <summary>
        /// Half the parent height plus half the window height. For example, a parent of 1920 and a
        /// window of 800 give 1360, which with centred pivots lies just outside the parent's edge.
        /// </summary>
        private float OffscreenPosition => (parentRectTransform.sizeDelta.y + rectTransform.sizeDelta.y) / 2;
    }
}
