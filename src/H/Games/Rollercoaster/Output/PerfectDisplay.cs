/*
 * Fires the Animator's Show trigger, after an optional delay, whenever the flight score controller
 * reports a perfect score. It subscribes in OnEnable and unsubscribes in OnDisable.
 */
using System.Collections;
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Animator))]
    public class PerfectDisplay : MonoBehaviour
    {
        [Header("Settings")]
        [SerializeField]
        private float delay = default;

        [Header("Dependencies")]
        [SerializeField]
        private FlightScoreController flightScoreController = default;

        private Animator animator = default;

        private WaitForSeconds showDelayEnumerator = default;

        public PerfectDisplay()
        {
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();

            // The wait is created once from delay and reused by every coroutine, so it reflects
            // delay as it was set at Awake.
            showDelayEnumerator = new WaitForSeconds(delay);
        }

        private void Start()
        {
        }

        private void OnEnable()
        {
            flightScoreController.OnPerfectScored += ProcessPerfectScored;
        }

        private void OnDisable()
        {
            if (flightScoreController != null)
            {
                flightScoreController.OnPerfectScored -= ProcessPerfectScored;
            }
        }

        private void ProcessPerfectScored(int score)
        {
            // The score is ignored; each event starts its own delayed trigger.
            StartCoroutine(ShowDelayed());
        }

        private IEnumerator ShowDelayed()
        {
            // A delay at or below Epsilon skips the wait entirely, so StartCoroutine sets the
            // trigger before returning to the event raiser.
            if (delay > Mathf.Epsilon)
            {
                yield return showDelayEnumerator;
            }

            animator.SetTrigger("Show");
        }
    }
}
