/*
 * Slides a notification panel in from the side, optionally hides it again after a set time, and
 * slides it out on hide or when the parent button is clicked. Awake records the on-screen position
 * and computes an off-screen position one view-width to the side. Show and Hide then tween the
 * content between these two points. A single pending auto-hide tween is kept so that a new Show or
 * a Hide can cancel it.
 */
using DG.Tweening;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Onboarding.Implementation.View
{
    public class OnboardingNotificationView : strange.extensions.mediation.impl.View
    {
        public event UnityAction<string> OnShow;
        
        [SerializeField] private float delayDuration = .7f;
        [SerializeField] private float appearanceDuration = 1f;
        [SerializeField] private float hidingDuration = 1f;
        [Space]
        [SerializeField] private GameplayUIElementType type;
        [SerializeField] private Transform content;
        [SerializeField] private TMP_Text text;

        /// <summary>
        /// The enclosing button, if any. A click on it hides the notification.
        /// </summary>
        private HButton parentButton;
        
        private Vector3 originalContentPosition;
        private Vector3 hiddenContentPosition;

        /// <summary>
        /// The scheduled auto-hide from the last Show. It is null when none is pending.
        /// </summary>
        private Tween delayedHideTween;

        protected override void Awake()
        {
            base.Awake();

            parentButton = GetComponentInParent<HButton>();
            if (parentButton != null)
            {
                parentButton.OnClick += OnParentButtonClick;
            }
            
            var contentRectTransform = content.gameObject.GetComponent<RectTransform>();
            var rectTransform = GetComponent<RectTransform>();
            var rectTransformWidth = rectTransform.sizeDelta.x;
            
            // The slide direction follows the side the content sits on. For example, with a width
            // of 300 and anchored x of 50, xOffset is 300 and the hidden x is the original x minus
            // 300. With anchored x of -50 or 0, the hidden x is the original x plus 300.
            var xOffset = contentRectTransform.anchoredPosition.x > 0 ? rectTransformWidth : -rectTransformWidth;

            originalContentPosition = content.localPosition;
            hiddenContentPosition = originalContentPosition.Modify(x: originalContentPosition.x - xOffset);
        }

        public GameplayUIElementType Type => type;

        public void Show(string message, float screenTime, string notificationRuleId)
        {
            text.text = message;
            // The object must be active before tweening, because a hide may have deactivated it.
            gameObject.SetActive(true);
            
            SlideIn();

            // Cancels a previous auto-hide so that an earlier Show cannot close this newer
            // notification early.
            delayedHideTween?.Kill();
            delayedHideTween = null;

            // Auto-hide is scheduled only when screenTime exceeds appearanceDuration. With
            // screenTime 3 and appearanceDuration 1, the panel hides 3 s after Show. With
            // screenTime 0.5, it stays until Hide is called. The delay counts from Show, which
            // includes the 0.7 s slide-in delay.
            if (screenTime > appearanceDuration)
            {
                delayedHideTween = DOVirtual.DelayedCall(screenTime, () => Hide());
            }

            OnShow.Dispatch(notificationRuleId);
        }
        
        public void Hide(bool animated = true)
        {
            if (delayedHideTween != null)
            {
                delayedHideTween.Kill();
                delayedHideTween = null;
            }
            
            if (animated)
            {
                SlideOut();
                return;
            }
            
            // Non-animated hide deactivates immediately. It does not kill a slide that is already
            // running on the content.
            OnHideAnimationCompleted();
        }
        
        private void SlideIn()
        {
            // Killing active content tweens stops an in-progress SlideOut. Its OnComplete would
            // otherwise deactivate the object right after it reappears.
            content.DOKill();
            content.localPosition = hiddenContentPosition;
            content
                .DOLocalMove(
                    originalContentPosition,
                    appearanceDuration)
                .SetDelay(delayDuration)
                .SetEase(Ease.InOutQuart)
                .SetUpdate(true);
        }

        private void SlideOut()
        {
            content.DOKill();
            content
                .DOLocalMove(
                    hiddenContentPosition,
                    hidingDuration)
                .SetEase(Ease.OutCirc)
                .OnComplete(OnHideAnimationCompleted)
                .SetUpdate(true);
        }

        private void OnHideAnimationCompleted()
        {
            gameObject.SetActive(false);
        }

        private void OnParentButtonClick()
        {
            Hide();
        }

        protected override void OnDestroy()
        {
            if (parentButton != null)
            {
                parentButton.OnClick -= OnParentButtonClick;
            }
            
            base.OnDestroy();
        }
    }
}
