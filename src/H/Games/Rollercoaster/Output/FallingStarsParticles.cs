/*
 * Turns a falling-stars particle object on when a new high score is reached or the average-score
 * activator fires, and fades it out when average-score movement is deactivated. Awake caches the
 * emission module and its starting constant rate. The fade coroutine lowers the rate in equal
 * steps, waits one more fade duration, then hides the object and restores the starting rate, so
 * the next activation begins at full strength.
 */
using System.Collections;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    public class FallingStarsParticles : MonoBehaviour
    {
        [SerializeField] private FallingStarsParticlesConfig config;

        [SerializeField] private ParticleSystem fallingStars;
        [SerializeField] private AverageScoreActivator averageScoreActivator;
        [SerializeField] private ScoreControllerWrapper scoreControllerWrapper;
        [SerializeField] private AverageScoreMovementDeactivator averageScoreMovementDeactivator;

        private WaitForSeconds fadeOutEnumerator;
        private WaitForSeconds fadeOutDisableEnumerator;

        private ParticleSystem.EmissionModule emission;
        private float defaultRate;

        private void Awake()
        {
            fadeOutEnumerator = new WaitForSeconds(config.FadeOutInterval);
            fadeOutDisableEnumerator = new WaitForSeconds(config.FadeOutDuration);

            emission = fallingStars.emission;
            // Only the constant part of the rate is read; both the fade steps and the final reset
            // work from this one number.
            defaultRate = emission.rateOverTime.constant;
        }

        private void OnEnable()
        {
            scoreControllerWrapper.Item.OnHighScoreReached += ProcessHighscoreReached;
            averageScoreActivator.OnActivated += ProcessAverageScoreActivated;
            averageScoreMovementDeactivator.OnDeactivated += ProcessAverageScoreMovementDeactivated;
        }

        private void OnDisable()
        {
            if(scoreControllerWrapper != null)
            {
                scoreControllerWrapper.Item.OnHighScoreReached -= ProcessHighscoreReached;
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
            var time = 0.0f;
            // Example: defaultRate 40, FadeOutInterval 0.25 and FadeOutDuration 1 give diff = 40 *
            // 0.25 / 1 = 10, so four steps lower the rate to 30, 20, 10 and finally 0.
            var diff = defaultRate * config.FadeOutInterval / config.FadeOutDuration;

            while (time < config.FadeOutDuration)
            {
                emission.rateOverTime = emission.rateOverTime.constant - diff;

                yield return fadeOutEnumerator;

                time += config.FadeOutInterval;
            }

            // After the last step, a further wait of the whole fade duration comes before the
            // object is switched off and the rate is restored.
            yield return fadeOutDisableEnumerator;

            fallingStars.gameObject.SetActive(false);
            emission.rateOverTime = defaultRate;
        }
    }
}
