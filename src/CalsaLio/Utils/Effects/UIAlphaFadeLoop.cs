/*
 * Pulses the CanvasGroup's alpha from max down to min and back over duration, looping. OnEnable
 * and OnDisable resume and pause the same sequence.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects {
    [RequireComponent(typeof(CanvasGroup))]
    public class UIAlphaFadeLoop : MonoBehaviour {
        [Range(0, 1), SerializeField]
        float min;

        [Range(0, 1), SerializeField]
        float max;

        [SerializeField]
        float duration;

        CanvasGroup canvasGroup;
        Sequence sequence;

        void Start() {
            canvasGroup = GetComponent<CanvasGroup>();
            sequence = DOTween.Sequence();
            // Alpha starts at max so the first half fades down from it.
            canvasGroup.alpha = max;
            // Each half takes duration / 2. For example, 3 s gives 1.5 s down and 1.5 s up.
            sequence.Append(canvasGroup.DOFade(min, duration / 2f));
            sequence.Append(canvasGroup.DOFade(max, duration / 2f));
            sequence.SetLoops(int.MaxValue);
        }

        void OnEnable() {
            sequence.Play();
        }

        void OnDisable() {
            // Paused here so Play on a later enable resumes it.
            sequence.Pause();
        }

        void OnDestroy() {
            // Killed on destroy so the looping tween stops driving a destroyed CanvasGroup.
            sequence.Kill(false);
        }
    }
}
