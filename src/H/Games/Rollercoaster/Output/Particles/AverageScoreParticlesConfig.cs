/*
 * Settings for the average-score burst: spawn count, seconds between spawns, x and y offset
 * ranges, and the object spawned.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Particles/Average Score Particles")]
    public class AverageScoreParticlesConfig : ScriptableObject
    {
        public int NumOfParticles;
        public float SpawnInterval;
        public FloatRange OffsetX;
        public FloatRange OffsetY;
        public GameObject Template;
    }
}
