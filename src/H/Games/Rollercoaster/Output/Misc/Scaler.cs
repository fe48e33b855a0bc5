/*
 * Sequence component that tweens local scale to a set value. Each read of the Sequence property
 * appends another scale tween to the shared base sequence. tweenCounts and damping are passed to
 * the ease as its amplitude and period.
 */
using DG.Tweening;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class Scaler : SequenceBase
    {
        [SerializeField]
        private Vector3 value;

        [SerializeField]
        private float duration;

        [SerializeField]
        private Ease ease;

        [SerializeField]
        private float tweenCounts;

        [Range(-1, 1)]
        [SerializeField]
        private int damping;

        protected override Sequence Sequence
        {
            get
            {
                var seq = base.Sequence;
                seq.Append(transform.DOScale(value, duration).SetEase(ease, tweenCounts, damping));
                return seq;
            }
        }
    }
}
