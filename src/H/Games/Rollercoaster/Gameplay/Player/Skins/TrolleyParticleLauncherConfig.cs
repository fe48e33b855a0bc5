/*
 * Asset for TrolleyParticleLauncher: the idle speed threshold for on-ground states and the list of
 * particle entries triggered by transitions.
 */
using UnityEngine;

using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Player/Trolley Particle Launcher Config")]
    public class TrolleyParticleLauncherConfig : ScriptableObject
    {
        public float MaxIdleSpeed;
        public TrolleyParticleLauncherEntry[] Entries;
    }
}
