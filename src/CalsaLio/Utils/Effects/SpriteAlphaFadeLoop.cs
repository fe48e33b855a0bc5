/*
 * Pulses the SpriteRenderer's alpha from max down to min and back, looping. It starts delay
 * seconds after each enable and pauses on disable.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects {

	public class SpriteAlphaFadeLoop : MonoBehaviour {
		[Range(0, 1), SerializeField]
		float min;

		[Range(0, 1), SerializeField]
		float max;

		[SerializeField]
		float duration;

		[SerializeField]
		float delay;

		SpriteRenderer spriteRenderer;
		Sequence sequence;

		/// <summary>
		/// OnEnable runs before Start on first activation. The coroutine's wait, which lasts at
		/// least a frame, lets Start build the sequence before Play.
		/// </summary>
		void Start() {
			spriteRenderer = GetComponent<SpriteRenderer>();
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, max);
			sequence = DOTween.Sequence();

			// Each half takes duration / 2. For example, 2 s gives 1 s down and 1 s up.
			sequence.Append(spriteRenderer.DOFade(min, duration / 2f));
			sequence.Append(spriteRenderer.DOFade(max, duration / 2f));
			sequence.SetLoops(int.MaxValue);
			// Created paused so only StartSeq begins playback.
			sequence.Pause();
		}

		System.Collections.IEnumerator StartSeq() {
			yield return new WaitForSeconds(delay);
			sequence.Play();
		}

		void OnEnable() {
			// Cancels a start still waiting from an earlier enable, so quick re-enables don't
			// queue several starts.
			StopAllCoroutines();
			StartCoroutine(StartSeq());
		}

		void OnDisable() {
			sequence.Pause();
		}
	}
}
