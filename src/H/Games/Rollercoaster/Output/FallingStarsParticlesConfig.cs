/*
 * Timing for the falling-stars fade, in seconds: the total fade length and the gap between
 * rate-lowering steps.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Output/Particles/FallingStarsParticlesConfig")]
    public class FallingStarsParticlesConfig : ScriptableObject
    {
        public float FadeOutDuration;
        public float FadeOutInterval;
    }
}
