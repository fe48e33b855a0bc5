/*
 * Settings for the average-score particle series: instance count, delay between spawns, X and Y
 * offset ranges and the prefab spawned.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Output/Particles/AverageScoreParticles")]
    public class AverageScoreParticlesConfig : ScriptableObject
    {
        public int NumOfParticles;
        public float SpawnInterval;
        public FloatRange OffsetX;
        public FloatRange OffsetY;
        public GameObject Template;
    }
}
