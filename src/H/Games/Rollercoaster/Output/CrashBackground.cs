/*
 * Shows the Showable on this object when the player crashes with a crash value strictly above
 * minShowValue.
 */
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output {
    /// <summary>
    /// RequireComponent ensures the Showable that Awake caches is present.
    /// </summary>
    [RequireComponent(typeof(Showable))]
    public class CrashBackground : MonoBehaviour {
        [SerializeField] private float minShowValue;
        [SerializeField] private PlayerLandingController playerLandingController;

        private Showable showable;

        private void Awake() {
            showable = GetComponent<Showable>();
        }

        private void Start() {
        }

        private void OnEnable() {
            playerLandingController.OnCrashed += ProcessPlayerCrashed;
        }

        private void OnDisable() {
            if (playerLandingController != null) {
                playerLandingController.OnCrashed -= ProcessPlayerCrashed;
            }
        }

        private void ProcessPlayerCrashed(float crashValue) {
            // The comparison is strict: a crash value equal to minShowValue does not show the
            // background.
            if (crashValue > minShowValue) {
                showable.Show();
            }
        }
    }
}
