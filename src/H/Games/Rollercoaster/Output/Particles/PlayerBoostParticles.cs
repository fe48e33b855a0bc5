/*
 * Shows the player's boost particles only while the average score power-up is in use. On entering
 * Playing, emission is set to match AverageScorePowerUpController.IsUsed. When the average score
 * movement ends, emission is switched off. Other state changes leave emission as it was.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    public class PlayerBoostParticles : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem particleSystem;

        [SerializeField]
        private GameContext gameContext;

        [SerializeField]
        private AverageScoreMovementDeactivator averageScoreMovementDeactivator;

        private AverageScorePowerUpController averageScorePowerUpController;

        private GameStateController gameStateController;

        private ParticleSystem.EmissionModule emission;

        private void Awake()
        {
            averageScorePowerUpController = gameContext.AverageScorePowerUpController;
            gameStateController = gameContext.GameStateController;
            // EmissionModule is a struct, but it forwards to the particle system, so this cached
            // copy still controls it.
            emission = particleSystem.emission;
        }

        private void OnEnable()
        {
            gameStateController.OnStateChanged += HandleGameStateChanged;
            averageScoreMovementDeactivator.OnDeactivated += ProcessAcerageScoreMovementDeactivated;
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            if (state == GameStateEnum.Playing)
            {
                // Evaluated once per entry into Playing, not every frame.
                emission.enabled = averageScorePowerUpController.IsUsed;
            }
        }

        private void ProcessAcerageScoreMovementDeactivated()
        {
            emission.enabled = false;
        }
    }
}
