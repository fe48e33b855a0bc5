/*
 * Fades the CanvasGroup from its current alpha to zero after delay, on unscaled time, only once in
 * Start, not on later enables.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects {

    [RequireComponent(typeof(CanvasGroup))]
    public class FadeOutGroup : MonoBehaviour {

        [SerializeField]
        float delay;

        [SerializeField]
        float duration;

        [SerializeField]
        bool shouldDestroy;

        void Start() {
            CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
            Tweener fade = canvasGroup.DOFade(0, duration).SetDelay(delay).SetUpdate(true);
            if(shouldDestroy) {
                // Destroys the whole GameObject only after the fade completes, so the fade always
                // finishes first.
                fade.OnComplete(() => {
                    Destroy(gameObject);
                });
            }
        }
    }
}
