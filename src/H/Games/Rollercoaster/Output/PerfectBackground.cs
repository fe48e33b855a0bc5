/*
 * Shows a background each time the player lands perfectly. The handler listens to the landing
 * controller's perfect-landing event while enabled and calls Show on the required sibling
 * Showable.
 */
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Showable))]
    public class PerfectBackground : MonoBehaviour
    {
        [SerializeField]
        private PlayerLandingController playerLandingController = default;

        private Showable showable = default;

        public PerfectBackground()
        {
        }

        private void Awake()
        {
            showable = GetComponent<Showable>();
        }

        private void Start()
        {
        }

        private void OnEnable()
        {
            playerLandingController.OnPerfectLanded += ProcessPlayerPerfectLanded;
        }

        private void OnDisable()
        {
            // Unsubscribing is skipped when no landing controller is assigned, so disabling does
            // not throw.
            if (playerLandingController != null)
            {
                playerLandingController.OnPerfectLanded -= ProcessPlayerPerfectLanded;
            }
        }

        private void ProcessPlayerPerfectLanded()
        {
            showable.Show();
        }
    }
}
