/*
 * Particle settings: an idle speed threshold, and entries that each pair particle system indices
 * with the state transitions that play them.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	[CreateAssetMenu(menuName = "Dorrania/Gameplay/Player/Trolley Particle Launcher Config")]
	public class TrolleyParticleLauncherConfig : ScriptableObject
	{
		public float MaxIdleSpeed;
		public TrolleyParticleLauncherEntry[] Entries;
	}

	[Serializable]
	public class TrolleyParticleLauncherEntry
	{
		public int[] ParticleSystemIndicies;
		public TrolleyStateEnumTransition[] LaunchOnTransitions;
	}
}
