/*
 * Drives the cross-promotion button's motion and content. A caller sets the promoted icon and
 * name, then SlideIn moves the button from a mirrored off-screen point to the destination and
 * starts a looping scale shake when it arrives. SlideOut stops the shake and moves the button back
 * off-screen. The shake sequence is the only state the animation methods share.
 */
using DG.Tweening;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View
{
    public class CrossPromoButton : HButton
    {
        public string PromotedGameName { get; private set; }

        [HeaderAttribute("Animation Parameters")]
        [SerializeField] private float shakeDuration = 1.5f;
        [SerializeField] private float shakePower = 0.25f;
        [SerializeField] private float delayBetweenShakes = 1.5f;
        [SerializeField] private float slideInDuration = 1.5f;

        [SerializeField] private Transform destination;
        [SerializeField] private Image promotedGameImage;

        /// <summary>
        /// The single looping shake, kept so that it can be killed before a new one starts or
        /// before sliding out.
        /// </summary>
        private Sequence shakeSeq;

        private Vector3 OnScreenPosition => destination.position;
        /// <summary>
        /// The destination with its x replaced by its negation, so a destination at x = 3 gives an
        /// off-screen start at x = -3.
        /// </summary>
        private Vector3 OffScreenPosition => destination.position.Modify(x: -destination.position.x);

        public void ChangePromotedGame(Sprite promoGame, string bundleId)
        {
            promotedGameImage.sprite = promoGame;
            PromotedGameName = GameName.BundleIdToGameName(bundleId);
        }

        public void SetToOrigin() => transform.position = OffScreenPosition;

        private void StartShake()
        {
            // Killing any running sequence first keeps only one looping shake alive.
            StopShake();

            shakeSeq = DOTween.Sequence();

            shakeSeq.Append(transform.DOShakeScale(shakeDuration, shakePower)
                .SetDelay(delayBetweenShakes));

            // A loop count of int.MaxValue makes the shake repeat for as long as the button is
            // shown.
            shakeSeq.SetLoops(int.MaxValue);

            shakeSeq.Play();
        }

        public void StopShake()
        {
            if (shakeSeq != null)
                shakeSeq.Kill();
        }

        public void SlideIn()
        {
            // Kills tweens still running on the transform, such as an unfinished SlideOut, so they
            // cannot fight the new move.
            transform.DOKill();
            SetToOrigin();
            // Resets the scale in case a shake was killed while the button was scaled.
            transform.localScale = Vector3.one;

            transform.DOMove(OnScreenPosition, slideInDuration).SetEase(Ease.InOutQuart).OnComplete(StartShake);
        }

        public void SlideOut(TweenCallback onComplete = null)
        {
            StopShake();
            transform.DOKill();
            // Takes half the slide-in time, 0.75 seconds with the default of 1.5, and calls
            // onComplete once the button is off-screen.
            transform.DOMove(OffScreenPosition, slideInDuration / 2).SetEase(Ease.OutCirc).OnComplete(onComplete);
        }

        /// <summary>
        /// Activates the object with no animation and reports a duration of 0.
        /// </summary>
        public override float Show(float delay = 0, bool shouldAnimate = true)
        {
            gameObject.SetActive(true);
            OnShowCompletedHandler();
            return 0f;
        }
        
        public override float Hide(float delay = 0, bool shouldAnimate = true)
        {
            // Raises only the hide-completed handler and leaves the object's active state
            // unchanged.
            OnHideCompleteHandler();
            return 0f;
        }
        
        public bool IsActive() => gameObject.activeInHierarchy;
    }
}
