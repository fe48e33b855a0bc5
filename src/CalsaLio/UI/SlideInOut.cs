/*
 * While enabled, moves the object's horizontal anchors in and out. After an initial delay it
 * slides once from its current anchor to maxX. Then it loops: jump to minX, slide to middleX,
 * pause for delay, and slide out to maxX.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.UI
{
	public class SlideInOut : MonoBehaviour
	{

		[SerializeField]
		private float duration = 2;

		[SerializeField]
		private float minX = -1;

		[SerializeField]
		private float middleX = 0.5f;

		[SerializeField]
		private float maxX = 2;

		[SerializeField]
		private float delay = 1.5f;

		private RectTransform rect;
		private Coroutine slideCoroutine;

		private float AnchorX
		{
			get
			{
				return rect.anchorMin.x;
			}
			set
			{
				rect.anchorMin = new Vector2(value, rect.anchorMin.y);
				rect.anchorMax = new Vector2(value, rect.anchorMax.y);
			}
		}

		private void OnEnable()
		{
			rect = GetComponent<RectTransform>();
			slideCoroutine = StartCoroutine(MoveAnchorCoroutine());
		}

		private void OnDisable()
		{
			StopCoroutine(slideCoroutine);
			slideCoroutine = null;
		}

		private System.Collections.IEnumerator MoveAnchorCoroutine()
		{
			yield return new WaitForSeconds(delay);

            // This first tween is not held; the coroutine just waits for its duration.
            DoAnchorX(maxX, duration);
            yield return new WaitForSeconds(duration);

			while(true)
			{
				// Each cycle restarts from minX, off one side.
				AnchorX = minX;
				Sequence sequence = DOTween.Sequence();
				sequence.Append(DoAnchorX(middleX, duration));
				sequence.AppendInterval(delay);
                sequence.Append(DoAnchorX(maxX, duration));
                // With the defaults, 2 s in, 1.5 s pause and 2 s out make 5.5 s, with no gap
                // between cycles.
                float seconds = sequence.Duration();
				yield return new WaitForSeconds(seconds);
				sequence.Kill(false);
			}
		}

		private Tween DoAnchorX(float value, float duration)
		{
			return DOTween.To(() => AnchorX, (x) => { AnchorX = x; }, value, duration);
		}
	}
}
