/*
 * Moves this object to the world position of the target transform and then shows it through the
 * sibling Showable, on each perfect landing reported by the landing controller.
 */
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Showable))]
    public class PerfectCircle : MonoBehaviour
    {
        [SerializeField]
        private PlayerLandingController playerLandingController = default;
        
        [SerializeField]
        private Transform target = default;

        private Showable showable = default;

        public PerfectCircle()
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
            if (playerLandingController != null)
            {
                playerLandingController.OnPerfectLanded -= ProcessPlayerPerfectLanded;
            }
        }

        private void ProcessPlayerPerfectLanded()
        {
            // The move comes before Show so the effect appears at the target's current position
            // rather than where it was last shown.
            transform.position = target.transform.position;
            
            showable.Show();
        }
    }
}
