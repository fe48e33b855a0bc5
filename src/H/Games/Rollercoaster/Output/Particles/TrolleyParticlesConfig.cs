/*
 * Chooses when TrolleyParticles emit and how strongly. The four type fields pick the conditions,
 * and SpeedRange with RateOverTime maps speed to rate. MaxIdleSpeed splits idle from running, and
 * ShowWhenPaused allows emission at timeScale zero.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Particles/Trolley Particles Config")]
    public class TrolleyParticlesConfig : ScriptableObject
    {
        public TrolleyParticles.AccelerationTypeEnum AccelerationType;

        public TrolleyParticles.RunningTypeEnum RunningType;

        public TrolleyParticles.MovementTypeEnum MovementType;

        public TrolleyParticles.LifeStatusTypeEnum LifeStatusType;

        public FloatRange RateOverTime;

        public FloatRange SpeedRange;

        public bool ShowWhenPaused;

        public float MaxIdleSpeed;
    }
}
