/*
 * Turns the falling stars effect on when a new high score is reached or the average score power-up
 * activates. It fades the effect out once the average score movement ends. Awake caches the
 * emission module and its starting constant rate. FadeOut lowers that rate in equal steps, waits
 * once more, then deactivates the effect and restores the rate so the next activation starts at
 * full strength.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using System.Collections;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Particles
{
    public class FallingStarsParticles : MonoBehaviour
    {
        [SerializeField]
        private FallingStarsParticlesConfig config;

        [SerializeField]
        private ParticleSystem fallingStars;

        [SerializeField]
        private AverageScoreActivator averageScoreActivator;

        [SerializeField]
        private GameContext gameContext;

        [SerializeField]
        private AverageScoreMovementDeactivator averageScoreMovementDeactivator;

        /// <summary>
        /// Both waits are built once in Awake and reused by every FadeOut run.
        /// </summary>
        private WaitForSeconds fadeOutEnumerator;

        private WaitForSeconds fadeOutDisableEnumerator;

        private ParticleSystem.EmissionModule emission;

        private float defaultRate;

        private void Awake()
        {
            fadeOutEnumerator = new WaitForSeconds(config.FadeOutInterval);
            fadeOutDisableEnumerator = new WaitForSeconds(config.FadeOutDuration);
            emission = fallingStars.emission;
            // Starting rate, used to size each fade step and restored at the end of FadeOut.
            defaultRate = emission.rateOverTime.constant;
        }

        private void OnEnable()
        {
            gameContext.ScoreController.OnHighScoreReached += ProcessHighscoreReached;
            averageScoreActivator.OnActivated += ProcessAverageScoreActivated;
            averageScoreMovementDeactivator.OnDeactivated += ProcessAverageScoreMovementDeactivated;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameContext.ScoreController.OnHighScoreReached -= ProcessHighscoreReached;
            }

            if (averageScoreActivator != null)
            {
                averageScoreActivator.OnActivated -= ProcessAverageScoreActivated;
            }

            if (averageScoreMovementDeactivator != null)
            {
                averageScoreMovementDeactivator.OnDeactivated -= ProcessAverageScoreMovementDeactivated;
            }
        }

        private void ProcessHighscoreReached()
        {
            fallingStars.gameObject.SetActive(true);
        }

        private void ProcessAverageScoreActivated()
        {
            fallingStars.gameObject.SetActive(true);
        }

        private void ProcessAverageScoreMovementDeactivated()
        {
            StartCoroutine(FadeOut());
        }

        private IEnumerator FadeOut()
        {
            float time = 0f;
            // Rate removed per step, sized so the steps add up to defaultRate over
            // FadeOutDuration. Example: rate 40, interval 0.25, duration 1 gives 10 per step, so
            // the rate goes 30, 20, 10, 0 across four steps.
            float diff = defaultRate * config.FadeOutInterval / config.FadeOutDuration;

            // FadeOutInterval must be above zero, otherwise time never grows and the loop never
            // ends.
            while (time < config.FadeOutDuration)
            {
                emission.rateOverTime = emission.rateOverTime.constant - diff;
                yield return fadeOutEnumerator;
                time += config.FadeOutInterval;
            }

            // Only emission was lowered, so particles already alive keep playing through this
            // extra FadeOutDuration wait.
            yield return fadeOutDisableEnumerator;

            fallingStars.gameObject.SetActive(false);
            emission.rateOverTime = defaultRate;
        }
    }
}
