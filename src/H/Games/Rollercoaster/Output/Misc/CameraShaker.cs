/*
 * Listens for the player's crash event and shakes the referenced item when the crash value reaches
 * the minimum threshold, equality included. The handler is attached on enable and detached on
 * disable, with a null check on the landing controller.
 */
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Misc
{
    public class CameraShaker : MonoBehaviour
    {
        [SerializeField]
        private float minShakeValue;

        [SerializeField]
        private PlayerLandingController playerLandingController;

        [SerializeField]
        private ItemShaker itemShaker;

        private void OnEnable()
        {
            playerLandingController.OnCrashed += ProcessPlayerCrashed;
        }

        private void OnDisable()
        {
            if (playerLandingController != null)
            {
                playerLandingController.OnCrashed -= ProcessPlayerCrashed;
            }
        }

        private void ProcessPlayerCrashed(float crashValue)
        {
            if (crashValue >= minShakeValue)
            {
                itemShaker.Shake();
            }
        }
    }
}
