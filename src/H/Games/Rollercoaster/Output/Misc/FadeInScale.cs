/*
 * Each time the object is enabled, records its current local scale as the target, collapses it to
 * zero, and tweens it back up after the delay.
 */
using DG.Tweening;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class FadeInScale : MonoBehaviour
    {
        public float delay;
        public float duration;

        private void OnEnable()
        {
            Vector3 targetScale = transform.localScale;
            transform.localScale = Vector3.zero;

            var seq = DOTween.Sequence();
            seq.Append(transform.DOScale(targetScale, duration).SetDelay(delay));
            seq.Play();
        }
    }
}
