/*
 * On each enable, makes the CanvasGroup transparent, then fades it to opaque after delay. The fade
 * uses unscaled time, so it still runs while paused.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects {

	[RequireComponent(typeof(CanvasGroup))]
	public class FadeInEnabledGroup : MonoBehaviour {

		[SerializeField]
		float delay;

		[SerializeField]
		float duration;

		void OnEnable() {
			CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
			canvasGroup.alpha = 0;
			canvasGroup.DOFade(1, duration).SetDelay(delay).SetUpdate(true);
		}
	}
}
