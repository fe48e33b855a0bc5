/*
 * Timing for the FallingStarsParticles fade: FadeOutInterval is the step length, and
 * FadeOutDuration is both the fade length and the final wait before disabling.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Particles/Falling Stars Particles Config")]
    public class FallingStarsParticlesConfig : ScriptableObject
    {
        public float FadeOutDuration;

        public float FadeOutInterval;
    }
}
