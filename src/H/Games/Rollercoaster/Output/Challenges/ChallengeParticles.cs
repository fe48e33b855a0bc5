/*
 * Keeps a particle effect hidden until the challenge controller reports a completed challenge,
 * then activates and plays it.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges {
    public class ChallengeParticles : MonoBehaviour {
        [SerializeField] private ParticleSystem particleSystem;
        [SerializeField] private GameContext gameContext;

        private void Awake() {
            // Deactivated once in Awake; nothing here deactivates it again, so each later
            // completion replays the already active system.
            particleSystem.gameObject.SetActive(false);
        }

        private void OnEnable() {
            gameContext.ChallengeController.OnChallengeCompleted += HandleChallengeCompleted;
        }

        private void OnDisable() {
            // Unsubscribing is skipped when the context reference is null.
            if (gameContext != null) {
                gameContext.ChallengeController.OnChallengeCompleted -= HandleChallengeCompleted;
            }
        }

        private void HandleChallengeCompleted() {
            particleSystem.gameObject.SetActive(true);
            particleSystem.Play();
        }
    }
}
