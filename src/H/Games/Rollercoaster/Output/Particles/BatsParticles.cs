/*
 * Plays the bat particle system when a bats-on trigger fires, and stops it when a bats-off trigger
 * fires or the game enters the Failed state. Awake caches the state controller before OnEnable
 * attaches all three handlers. OnDisable detaches them only while the context reference is still
 * set.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Paths.Triggers;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    public class BatsParticles : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem particleSystem;

        [SerializeField]
        private GameContext gameContext;

        private GameStateController gameStateController;

        private void Awake()
        {
            gameStateController = gameContext.GameStateController;
        }

        private void OnEnable()
        {
            gameContext.BatsOnTriggerPool.OnFired += HandleOnTriggerFired;
            gameContext.BatsOffTriggerPool.OnFired += HandleOffTriggerFired;
            gameStateController.OnStateChanged += HandleGameStateChanged;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameContext.BatsOnTriggerPool.OnFired -= HandleOnTriggerFired;
                gameContext.BatsOffTriggerPool.OnFired -= HandleOffTriggerFired;
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }
        }

        private void HandleOnTriggerFired(Trigger trigger)
        {
            // On-triggers are ignored while Idle or Failed, so playback can start only in other
            // states.
            if (gameStateController.State == GameStateEnum.Idle)
                return;

            if (gameStateController.State == GameStateEnum.Failed)
                return;

            particleSystem.Play();
        }

        private void HandleOffTriggerFired(Trigger trigger)
        {
            // Off-triggers stop the system regardless of game state.
            particleSystem.Stop();
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            // Stops only on Failed; other state changes leave playback as it is.
            if (state == GameStateEnum.Failed)
            {
                particleSystem.Stop();
            }
        }
    }
}
