/*
 * On each crash event whose value is strictly greater than the minimum, spawns the template
 * through the spawn system at the target's position plus a fixed offset. The handler is attached
 * on enable and detached on disable.
 */
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    public class CrashParticles : MonoBehaviour
    {
        [SerializeField]
        private float minShowValue;

        [SerializeField]
        private Vector3 offset;

        [SerializeField]
        private GameObject template;

        [SerializeField]
        private PlayerLandingController playerLandingController;

        [SerializeField]
        private Transform target;

        private void Start()
        {

        }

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
            // Strict comparison: a crash exactly at the threshold spawns nothing here, while the
            // camera shaker still shakes on it.
            if (crashValue > minShowValue)
            {
                var instance = CFX_SpawnSystem.GetNextObject(template, true);
                instance.transform.position = target.position + offset;
            }
        }
    }
}
