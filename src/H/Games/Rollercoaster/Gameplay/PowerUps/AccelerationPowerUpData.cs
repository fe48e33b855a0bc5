/*
 * Configured level of the acceleration power-up.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	[Serializable]
	public class AccelerationPowerUpData : PowerUpData
	{
		/// <summary>
		/// Limited in the inspector to 0..1.
		/// </summary>
		[Range(0f, 1f)]
		public float Acceleration;
	}
}
