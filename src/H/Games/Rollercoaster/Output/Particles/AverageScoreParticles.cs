/*
 * When the average-score activator fires, spawns the configured number of objects from the spawn
 * system one at a time. Each one is placed at the target's position shifted by x and y offsets
 * drawn from the config ranges. A coroutine spaces the spawns with one WaitForSeconds built in
 * Awake. Each activation starts its own coroutine, so overlapping activations spawn side by side.
 * A count of zero spawns nothing.
 */
using System.Collections;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    public class AverageScoreParticles : MonoBehaviour
    {
        [SerializeField]
        private AverageScoreParticlesConfig config;

        [SerializeField]
        private AverageScoreActivator averageScoreActivator;

        [SerializeField]
        private Transform target;

        private WaitForSeconds spawnEnumerator;

        private void Awake()
        {
            spawnEnumerator = new WaitForSeconds(config.SpawnInterval);
        }

        private void Start()
        {

        }

        private void OnEnable()
        {
            averageScoreActivator.OnActivated += ProcessAverageScoreActivated;
        }

        private void OnDisable()
        {
            if (averageScoreActivator != null)
            {
                averageScoreActivator.OnActivated -= ProcessAverageScoreActivated;
            }
        }

        private void ProcessAverageScoreActivated()
        {
            StartCoroutine(SpawnParticles());
        }

        private IEnumerator SpawnParticles()
        {
            for (int i = 0; i < config.NumOfParticles; i++)
            {
                var instance = CFX_SpawnSystem.GetNextObject(config.Template, true);
                instance.transform.position = target.position + new Vector3(config.OffsetX.GetRandom(), config.OffsetY.GetRandom());
                // One spawn per interval; 5 particles at 0.1 s take about 0.4 s after the first.
                yield return spawnEnumerator;
            }
        }
    }
}
