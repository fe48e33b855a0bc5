/*
 * Base for components that play a DOTween sequence after a delay each time they are enabled. The
 * sequence is created lazily on first read with the configured loop count, where -1 loops without
 * end. Subclasses append their tweens in an overriding getter. OnDisable kills the sequence and
 * clears it, so the next enable builds a fresh one.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public abstract class SequenceBase : MonoBehaviour
    {
        [SerializeField]
        private float sequenceDelay;

        [SerializeField]
        private int sequenceCounts = -1;

        private Sequence sequence;

        protected virtual Sequence Sequence
        {
            get
            {

                if (sequence == null)
                {
                    sequence = DOTween.Sequence();
                    sequence.SetLoops(sequenceCounts);
                }

                return sequence;
            }
            set
            {
                sequence = value;
            }
        }

        protected virtual void OnEnable()
        {
            StartCoroutine(Play());
        }

        private IEnumerator Play()
        {
            yield return new WaitForSeconds(sequenceDelay);

            // This read is where subclass getters append their tweens, once per enable.
            Sequence.Play();
        }

        private void OnDisable()
        {
            // The backing field is read here, so no new sequence or tween is built while disabling.
            if (sequence != null)
            {
                sequence.Kill(false);
            }

            Sequence = null;
        }
    }
}
