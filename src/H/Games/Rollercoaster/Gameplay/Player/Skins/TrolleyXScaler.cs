/*
 * Applies the value from TrolleyStateDependent as the local x scale of each listed item, with y
 * and z fixed at 1.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
	public class TrolleyXScaler : TrolleyStateDependent
	{
		[Header("Items")]
		[SerializeField]
		private Transform[] items;

		protected override void SetValue(float value)
		{
			foreach (Transform item in this.items)
			{
				item.localScale = new Vector3(value, 1f, 1f);
			}
		}
	}
}
