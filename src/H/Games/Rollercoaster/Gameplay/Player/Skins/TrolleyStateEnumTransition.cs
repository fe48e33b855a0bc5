/*
 * Serializable pair of TrolleyStateEnum values marking a change from one state to another.
 */
using System;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
	[Serializable]
	public class TrolleyStateEnumTransition
	{
		public TrolleyStateEnum From;

		public TrolleyStateEnum To;
	}
}
