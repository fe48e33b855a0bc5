/*
 * Persisted flag that carries the average-score power-up into the next game's Init.
 */
using System;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	[Serializable]
	public class AverageScorePowerUpControllerData : PowerUpControllerData
	{
		public bool ActivateInNextGame;
	}
}
