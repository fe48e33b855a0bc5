using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    public class PlayerBoostParticles : MonoBehaviour
    {
        [SerializeField] private ParticleSystem particleSystem;

        [SerializeField] private GameplayController gameplayController;
        [SerializeField] private AverageScoreMovementDeactivator averageScoreMovementDeactivator;
        [SerializeField] private AverageScorePowerUpControllerBehaviour averageScorePowerUpControllerBehaviour;

        /// <summary>
        /// Cached in Awake; toggling enabled on this struct copy still acts on the particle system.
        /// </summary>
        private ParticleSystem.EmissionModule emission;

        private void Awake()
        {
            emission = particleSystem.emission;
        }

        private void OnEnable()
        {
            gameplayController.OnGameStarted += ProcessGameStarted;
            averageScoreMovementDeactivator.OnDeactivated += ProcessAcerageScoreMovementDeactivated;
        }

        private void ProcessGameStarted()
        {
            emission.enabled = averageScorePowerUpControllerBehaviour.Item.Activated;
        }

        private void ProcessAcerageScoreMovementDeactivated()
        {
            emission.enabled = false;
        }
    }
}
