/*
 * Base for UI windows, driven by WindowModel through AnimateShow and AnimateHide. The animation
 * comes from the virtual GetAnimation and is created lazily on the first such call. Each call
 * starts the animation, runs the subclass hook, raises the matching event and returns the
 * animation length. The model uses that length to time the window's destruction after hiding. The
 * public fields tell WindowFade how to dim and block input behind this window.
 */
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Windows
{
    /// <summary>
    /// Base for all window classes.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class Window : View
    {
        public bool blockInput = true;

        public bool hideOnFadeClick = false;

        public WindowFadeMode fadeMode = WindowFadeMode.Fade;

        public event UnityAction OnWindowShow;
        public event UnityAction OnWindowStart;
        public event UnityAction OnWindowHide;

        private IWindowAnimation animation;

        private CanvasGroup canvasGroup;
        public CanvasGroup CanvasGroup => canvasGroup != null ? canvasGroup : canvasGroup = GetComponent<CanvasGroup>();

        private bool initialized;

        protected override void Start()
        {
            base.Start();

            OnWindowStart.Dispatch();
        }

        internal float AnimateShow()
        {
            TryInitialize();

            float duration = animation.Show();
            OnShow();
            
            OnWindowShow.Dispatch();

            return duration;
        }

        internal float AnimateHide()
        {
            TryInitialize();
            
            float duration = animation.Hide();
            OnHide();
            
            OnWindowHide.Dispatch();

            return duration;
        }

        /// <summary>
        /// Override to supply EmptyWindowAnimation or another IWindowAnimation; it is called once
        /// per window instance.
        /// </summary>
        protected virtual IWindowAnimation GetAnimation()
        {
            return new DefaultWindowAnimation(GetComponent<RectTransform>(), CanvasGroup);
        }

        protected virtual void OnShow()
        {
        }

        protected virtual void OnHide()
        {
        }

        private void TryInitialize()
        {
            if (initialized)
                return;

            animation = GetAnimation();
            initialized = true;
        }
    }
}
