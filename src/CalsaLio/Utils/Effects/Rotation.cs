/*
 * Each frame, rotates the object by a negative angle around Z at speed degrees per second, using
 * unscaled time. With randomize set, Start picks speed once between min and max.
 */
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
	public class Rotation : MonoBehaviour
	{

		[SerializeField]
		[Header("Randomize speed")]
		private bool randomize;

		[SerializeField]
		private float min;

		[SerializeField]
		private float speed = 400f;

		[SerializeField]
		private float max = 400;

		private void Start()
		{
			if(randomize)
			{
				speed = Random.Range(min, max);
			}
		}

		private void Update()
		{
			// Unscaled time keeps the spin going while Time.timeScale is zero.
			transform.Rotate(Vector3.forward, -Time.unscaledDeltaTime * speed);
		}
	}
}
