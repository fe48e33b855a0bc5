/*
 * Plays a series of particle effects around a target whenever the average-score activator fires.
 * Each activation starts a coroutine that takes the configured number of instances from
 * CFX_SpawnSystem, one per spawn interval, and places each at the target plus a random X and Y
 * offset.
 */
using System.Collections;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output
{
    public class AverageScoreParticles : MonoBehaviour
    {
        [SerializeField] private AverageScoreParticlesConfig config;

        [SerializeField] private AverageScoreActivator averageScoreActivator;

        [SerializeField] private Transform target;

        private WaitForSeconds spawnEnumerator;

        private void Awake()
        {
            // A single WaitForSeconds is built here and reused for every spawn step, so the
            // interval is fixed at the value read during Awake.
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
            if(averageScoreActivator != null)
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
                // The two-argument Vector3 leaves z at 0, so only X and Y are offset.
                instance.transform.position = target.position + new Vector3(config.OffsetX.GetRandom(), config.OffsetY.GetRandom());

                yield return spawnEnumerator;
            }
        }
    }
}
