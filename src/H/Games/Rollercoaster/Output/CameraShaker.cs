/*
 * Shakes the camera through ItemShaker when the player crashes with a crash value of at least
 * minShakeValue.
 */
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output {
    public class CameraShaker : MonoBehaviour {
        [SerializeField] private float minShakeValue;
        [SerializeField] private PlayerLandingController playerLandingController;
        [SerializeField] private ItemShaker itemShaker;

        private void OnEnable() {
            playerLandingController.OnCrashed += ProcessPlayerCrashed;
        }

        private void OnDisable() {
            if (playerLandingController != null) {
                playerLandingController.OnCrashed -= ProcessPlayerCrashed;
            }
        }

        private void ProcessPlayerCrashed(float crashValue) {
            // The threshold is inclusive: with minShakeValue 2, a crash value of exactly 2 shakes
            // the camera.
            if (crashValue >= minShakeValue) {
                itemShaker.Shake();
            }
        }
    }
}
