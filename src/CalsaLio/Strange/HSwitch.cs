/*
 * A sliding on/off switch built on the toggle base. The base class owns the Toggle state and
 * raises OnClick, and this class animates a handle between the two ends of the track by tweening
 * its horizontal anchors. Setup places the handle at once, while a value change coming through the
 * Toggle runs ClickHandler and animates the move. Pressing enlarges the handle and starts a
 * coroutine: while input stays pressed and the pointer is outside the switch, it flips the Toggle
 * to match the side of the switch's centre the pointer is on. Releasing shrinks the handle and
 * stops that coroutine, and the inverted flag mirrors which side means on.
 */
using System.Collections;
using DG.Tweening;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CalsaLio.Strange
{
    public class HSwitch : HToggle, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Seconds for one handle slide. ScaleSequence splits this same time into parts of 15%, 70%
        /// and 15%.
        /// </summary>
        private readonly float handleMoveDuration = 0.2f;
        /// <summary>
        /// Handle of the running drag coroutine, or null when none runs, so that a new press or a
        /// release can stop it.
        /// </summary>
        private Coroutine inputCoroutine;
        /// <summary>
        /// Set by pointer enter and exit. ProcessInput only changes the state while this is false.
        /// </summary>
        private bool isInputInsideToggle;

        [SerializeField]
        private RectTransform handle;

        [SerializeField]
        private bool inverted;

        protected override void Awake()
        {
            // Without a serialized handle, this searches the descendants for one named Handle. If
            // none is found, the anchor lines below throw.
            if(handle == null)
            {
                handle = transform.FindDeepChild("Handle") as RectTransform;
            }
            // Both horizontal anchors go to the same point so MoveSequence can move them together
            // to 0.05 or 0.95 and keep the handle's width.
            handle.anchorMin = new Vector2(0.5f, handle.anchorMin.y);
            handle.anchorMax = new Vector2(0.5f, handle.anchorMax.y);

            base.Awake();
        }

        public override void Setup(bool value)
        {
            base.Setup(value);

            // No animation here, so the starting state shows at once.
            MoveToggle(value, false);
        }

        protected override void ClickHandler(bool value)
        {
            base.ClickHandler(value);

            // Animated because this runs on every Toggle value change, including the flips made by
            // ProcessInput.
            MoveToggle(value, true);
        }

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            // SetUpdate(true) runs the tween on unscaled time, so it still plays while
            // Time.timeScale is zero.
            handle.DOScale(1.3f, 0.2f).SetUpdate(true);
            StartInputCoroutine();
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            handle.DOScale(1f, 0.2f).SetUpdate(true);
            StopInputCoroutine();
        }

        private void StartInputCoroutine()
        {
            // Stopping first keeps at most one coroutine tracking the press.
            StopInputCoroutine();
            inputCoroutine = StartCoroutine(ProcessInput());
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            isInputInsideToggle = true;
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            isInputInsideToggle = false;
        }

        private IEnumerator ProcessInput()
        {
            var toggleTransform = transform;
            while(HInput.IsInputPressed())
            {
                if(!isInputInsideToggle)
                {
                    // Tests whether the input's x is at or right of the switch's x, and compares
                    // that with the on-state, mirrored when inverted. A mismatch flips the Toggle.
                    // Example: not inverted, isOn false, pointer to the right gives true != false,
                    // so isOn becomes true and an animated move follows.
                    if((HInput.GetInputPosition().x >= toggleTransform.position.x) != (inverted ? !Toggle.isOn : Toggle.isOn))
                    {
                        Toggle.isOn = !Toggle.isOn;
                    }
                }
                // Checks once per frame until the press ends.
                yield return null;
            }

            // Clears the field itself when the press ends by release, so a later
            // StopInputCoroutine finds nothing to stop.
            inputCoroutine = null;
        }

        private void StopInputCoroutine()
        {
            if(inputCoroutine != null)
            {
                StopCoroutine(inputCoroutine);
                inputCoroutine = null;
            }
        }

        private void MoveToggle(bool value, bool useAnimation)
        {
            // inv is the side to move to, mirrored when inverted. Example: value true with
            // inverted set gives inv false, which is end anchor 0.05.
            var inv = value;
            if(inverted)
            {
                inv = !inv;
            }

            float endValue = inv ? 0.95f : 0.05f;
			// OnComplete swaps the handle's icons using the real value, not the mirrored one.
			Sequence moveSequence = MoveSequence(endValue).SetEase(Ease.InCubic).OnComplete(() => MoveComplete(value)).Play();
			Sequence scaleSequence = ScaleSequence();

            if(!useAnimation)
            {
				// Complete(true) jumps both sequences to their end and fires callbacks, so
				// MoveComplete runs immediately.
				moveSequence.Complete(true);
				scaleSequence.Complete(true);
            } else
            {
				moveSequence.Play();
				scaleSequence.Play();
            }
        }

		private void MoveComplete(bool value)
		{
            // Child 0 shows when on and child 1 when off, so the handle needs at least two
            // children.
            handle.GetChild(0).gameObject.SetActive(value);
            handle.GetChild(1).gameObject.SetActive(!value);
        }

        private Sequence MoveSequence(float endValue)
        {
            Sequence sequence = DOTween.Sequence();
            // Both anchors start at time 0 and keep their current y, so the handle slides without
            // stretching.
            sequence.Insert(0f, handle.DOAnchorMin(new Vector2(endValue, handle.anchorMin.y), handleMoveDuration));
			sequence.Insert(0f, handle.DOAnchorMax(new Vector2(endValue, handle.anchorMax.y), handleMoveDuration));
            sequence.SetUpdate(true);
            return sequence;
        }

        private Sequence ScaleSequence()
        {
            Sequence sequence = DOTween.Sequence();
            // With 0.2 s, the handle shrinks to 0.7 over 0.03 s, holds for 0.14 s, then returns to
            // 1 over 0.03 s.
            sequence.Append(handle.DOScale(0.7f, handleMoveDuration * 0.15f));
            sequence.Append(handle.DOScale(0.7f, handleMoveDuration * 0.7f));
            sequence.Append(handle.DOScale(1.0f, handleMoveDuration * 0.15f));
            sequence.SetUpdate(true);
            return sequence;
        }
    }
}
