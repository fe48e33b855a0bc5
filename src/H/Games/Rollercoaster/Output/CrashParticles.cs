/*
 * Spawns one crash effect from CFX_SpawnSystem at a target position plus a fixed offset when the
 * landing controller reports a crash whose value is large enough. The handler is attached in
 * OnEnable and detached in OnDisable, so a disabled component receives no crash reports.
 */
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output
{
    public class CrashParticles : MonoBehaviour
    {
        [SerializeField] private float minShowValue;

        [SerializeField] private Vector3 offset;
        [SerializeField] private GameObject template;
        [SerializeField] private PlayerLandingController playerLandingController;

        [SerializeField] private Transform target;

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
            // The comparison is strict: with minShowValue 0.5, a crash value of exactly 0.5 shows
            // nothing and only larger values spawn the effect.
            if (crashValue > minShowValue)
            {
                var instance = CFX_SpawnSystem.GetNextObject(template, true);
                instance.transform.position = target.position + offset;
            }
        }
    }
}
