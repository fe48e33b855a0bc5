/*
 * Stretches each listed transform along x by the state-dependent value, resetting y and z scale to
 * 1.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	public class TrolleyXScaler : TrolleyStateDependent
	{
		[Header("Items")]
		[SerializeField]
		private Transform[] items;

		protected override void SetValue(float value)
		{
			foreach (var item in items)
			{
				item.localScale = new Vector3(value, 1.0f, 1.0f);
			}
		}
	}
}
