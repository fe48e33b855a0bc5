/*
 * Pairs a set of particle system indices with the state transitions that play them.
 */
using System;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    [Serializable]
    public class TrolleyParticleLauncherEntry
    {
        public int[] ParticleSystemIndicies;
        public TrolleyStateEnumTransition[] LaunchOnTransitions;
    }
}
