/*
 * Sequence component that fades the SpriteRenderer's alpha to a set value, with its own delay and
 * ease, then waits a set interval before the base loop repeats. tweenCounts is passed to the ease
 * as its amplitude, with a period of zero.
 */
using DG.Tweening;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class SpriteFader : SequenceBase
    {
        [SerializeField]
        private float value;

        [SerializeField]
        private float duration;

        [SerializeField]
        private float tweenDelay;

        [SerializeField]
        private float tweenCounts;

        [SerializeField]
        private Ease ease;

        [SerializeField]
        private float waitAfterSequence;

        private SpriteRenderer sprite;

        protected override Sequence Sequence
        {
            get
            {
                var seq = base.Sequence;
                seq.Append(sprite.DOFade(value, duration).SetDelay(tweenDelay).SetEase(ease, tweenCounts, 0f));
                seq.AppendInterval(waitAfterSequence);

                return seq;
            }
        }

        private void Awake()
        {
            // Awake runs before OnEnable's delayed play reads the property, so the renderer is set
            // by then.
            sprite = GetComponent<SpriteRenderer>();
        }
    }
}
