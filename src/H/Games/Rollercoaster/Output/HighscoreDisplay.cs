/*
 * Plays the Animator's Show trigger, optionally after a fixed delay, once the score controller
 * reports a new high score. The handler is attached in OnEnable and detached in OnDisable. Each
 * event starts its own coroutine, so repeated events each fire the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Animator))]
    public class HighscoreDisplay : MonoBehaviour
    {
        [Header("Settings")]
        [SerializeField]
        private float delay = default;

        [Header("Dependencies")]
        [SerializeField]
        private GameContext gameContext = default;

        private Animator animator = default;

        private WaitForSeconds showDelayEnumerator = default;

        public HighscoreDisplay()
        {
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();

            // The wait object is built once from delay, so changing delay after Awake has no
            // effect on later waits.
            showDelayEnumerator = new WaitForSeconds(delay);
        }

        private void Start()
        {
        }

        private void OnEnable()
        {
            gameContext.ScoreController.OnHighScoreReached += ProcessHighScoreReached;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameContext.ScoreController.OnHighScoreReached -= ProcessHighScoreReached;
            }
        }

        private void ProcessHighScoreReached()
        {
            StartCoroutine(ShowDelayed());
        }

        private IEnumerator ShowDelayed()
        {
            // With delay at or below Epsilon the coroutine never yields. StartCoroutine runs up to
            // the first yield at once, so the trigger is set inside the event call itself.
            if (delay > Mathf.Epsilon)
            {
                yield return showDelayEnumerator;
            }

            animator.SetTrigger("Show");
        }
    }
}
