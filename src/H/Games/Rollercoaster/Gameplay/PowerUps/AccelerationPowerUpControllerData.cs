/*
 * Persisted state of the acceleration power-up, holding its purchased level.
 */
using System;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	[Serializable]
	public class AccelerationPowerUpControllerData : PowerUpControllerData
	{
		public int Level;
	}
}
