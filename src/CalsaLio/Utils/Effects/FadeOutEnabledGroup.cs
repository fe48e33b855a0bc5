/*
 * On each enable, fades the CanvasGroup from its current alpha to zero after delay, on unscaled
 * time. With shouldDestroy set, the GameObject is destroyed when the fade ends.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects {

	[RequireComponent(typeof(CanvasGroup))]
	public class FadeOutEnabledGroup : MonoBehaviour {

		[SerializeField]
		float delay;

		[SerializeField]
		float duration;

		[SerializeField]
		bool shouldDestroy;

		void OnEnable() {
			CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
			Tweener fade = canvasGroup.DOFade(0, duration).SetDelay(delay).SetUpdate(true);
			if(shouldDestroy) {
				fade.OnComplete(() => {
					Destroy(gameObject);
				});
			}
		}
	}
}
