/*
 * While enabled, sweeps the object's horizontal anchors from minX to maxX over duration, again and
 * again, pausing delay seconds between sweeps.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.UI
{
	public class BlurSlash : MonoBehaviour
	{

		[SerializeField]
		private float duration = 2;

		[SerializeField]
		private float minX = -1;

		[SerializeField]
		private float maxX = 2;

		[SerializeField]
		private float delay = 1.5f;

		private RectTransform rect;
		private Coroutine slashCoroutine;

		private float AnchorX
		{
			get
			{
				return rect.anchorMin.x;
			}
			set
			{
				// Min and max are set together, so the rect moves without stretching.
				rect.anchorMin = new Vector2(value, rect.anchorMin.y);
				rect.anchorMax = new Vector2(value, rect.anchorMax.y);
			}
		}

		private void OnEnable()
		{
			rect = GetComponent<RectTransform>();
			slashCoroutine = StartCoroutine(MoveAnchorCoroutine());
		}

		private void OnDisable()
		{
			StopCoroutine(slashCoroutine);
			slashCoroutine = null;
		}

		private System.Collections.IEnumerator MoveAnchorCoroutine()
		{
			// A single wait before the first sweep.
			yield return new WaitForSeconds(delay);
			while(true)
			{
				// Each cycle jumps back to minX before tweening.
				AnchorX = minX;
				Sequence sequence = DOTween.Sequence();
				sequence.Append(DoAnchorX(maxX, duration));
				float seconds = sequence.Duration();
				// With the defaults, a 2 s sweep plus a 1.5 s pause gives a cycle of 3.5 s.
				yield return new WaitForSeconds(seconds + delay);
				// Kill(false) discards the finished sequence without forcing it to its end values.
				sequence.Kill(false);
			}
		}

		private Tween DoAnchorX(float value, float duration)
		{
			return DOTween.To(() => AnchorX, (x) => { AnchorX = x; }, value, duration);
		}
	}
}
