/*
 * Makes the CanvasGroup transparent and fades it in after delay, on unscaled time. This happens
 * only once, in Start, not on later enables.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects {

    [RequireComponent(typeof(CanvasGroup))]
    public class FadeInGroup : MonoBehaviour {

        [SerializeField]
        float delay;

        [SerializeField]
        float duration;

        void Start() {
            CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;
            canvasGroup.DOFade(1, duration).SetDelay(delay).SetUpdate(true);
        }
    }
}
