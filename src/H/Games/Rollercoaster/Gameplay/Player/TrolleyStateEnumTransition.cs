/*
 * One state change, From to To, that a particle entry reacts to.
 */
using System;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	[Serializable]
	public class TrolleyStateEnumTransition
	{
		public TrolleyStateEnum From;
		public TrolleyStateEnum To;
	}
}
