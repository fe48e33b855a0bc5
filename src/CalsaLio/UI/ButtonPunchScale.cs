/*
 * While enabled, repeatedly punches the object's scale. After an initial wait of delayBetween,
 * each cycle plays one punch tween, then waits its length plus delayBetween.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.UI {

	public class ButtonPunchScale : MonoBehaviour {
		// vars for the whole sequence
		[SerializeField] float duration = 1.0f;
		[SerializeField] Vector3 power = new Vector3(0.1f, 0.1f);
		[SerializeField] int vibrato = 8;
		[SerializeField] float elasticity = 10f;
        [SerializeField] Ease ease;
        // vars for the delay
        [SerializeField, Space]
		float delayBetween = 1.5f;
		RectTransform rect;
		Coroutine punchCoroutine;

		void OnEnable() {
			rect = GetComponent<RectTransform>();
			punchCoroutine = StartCoroutine(PunchCoroutine());
		}

		void OnDisable() {
			StopCoroutine(punchCoroutine);
			punchCoroutine = null;
		}

		System.Collections.IEnumerator PunchCoroutine() {
			yield return new WaitForSeconds(delayBetween);
			while(true) {
				Sequence sequence = DOTween.Sequence();
				// The ease is applied to the punch tween itself. Power, vibrato and elasticity
				// shape how far and how often it overshoots.
				sequence.Append(rect.DOPunchScale(power, duration, vibrato, elasticity).SetEase(ease));
                float seconds = sequence.Duration();
                // With the defaults, 1 s plus 1.5 s gives 2.5 s between punch starts.
                yield return new WaitForSeconds(seconds + delayBetween);
                // Kill(false) discards the finished sequence without forcing its end values.
                sequence.Kill(false);
			}
		}
	}
}
