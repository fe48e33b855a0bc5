/*
 * When enabled with counts above zero, repeats a delayed scale shake without end. Each cycle runs
 * the shake counts times, and disabling kills it.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects {

	public class ScaleShake : MonoBehaviour {

		[SerializeField]
		Vector3 value;

		[SerializeField]
		float duration;

		[SerializeField]
		float delay;

		[SerializeField]
		int counts = 1;

		Sequence sequence;

		void OnEnable() {
			if(counts > 0) {
				PlayShake();
			}
		}

		void PlayShake() {
			sequence = DOTween.Sequence();

			sequence.Append(transform.
				DOShakeScale(duration, value, 10, 90, true)
				.SetLoops(counts)
				.SetDelay(delay));

			// int.MaxValue loops keep the cycle going for as long as the object stays enabled.
			sequence.SetLoops(int.MaxValue);
			sequence.Play();
		}

		void OnDisable() {
			if(sequence != null) {
				sequence.Kill(false);
				sequence = null;
			}
		}
	}
}
