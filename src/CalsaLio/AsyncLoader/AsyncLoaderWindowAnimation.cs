/*
 * Fades the loader's CanvasGroup in or out over 0.2 seconds and returns that length to the caller.
 */
using DG.Tweening;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderWindowAnimation : IWindowAnimation
    {
        private const float FADE_DURATION = 0.2f;
        
        private readonly CanvasGroup canvasGroup;

        public AsyncLoaderWindowAnimation(CanvasGroup canvasGroup)
        {
            this.canvasGroup = canvasGroup;
        }

        public float Show()
        {
            // SetUpdate(true) makes the tween ignore Time.timeScale, so the fade still plays while
            // the game is paused.
            canvasGroup.DOFade(1f, FADE_DURATION).SetUpdate(true);
            return FADE_DURATION;
        }
        
        public float Hide()
        {
            canvasGroup.DOFade(0f, FADE_DURATION).SetUpdate(true);
            return FADE_DURATION;
        }
    }
}
