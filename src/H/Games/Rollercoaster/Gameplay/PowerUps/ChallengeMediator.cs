/*
 * Connects ChallengeController to the scene. On activation it sets the camera flips from the
 * challenge. When a new single-score peak arrives, it counts that value down to zero in steps
 * through UpdateValue. A challenge's completion or failure stops the countdown. As an
 * IContinueAware it passes the continue reset on to the controller.
 */
using System.Collections;
using H.Games.Rollercoaster.Cameras;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class ChallengeMediator : MonoBehaviour, IContinueAware
    {
        [SerializeField]
        private ChallengeMediatorConfig config;
        [SerializeField]
        private CameraFlipper cameraFlipper;
        [SerializeField]
        private GameContext gameContext;

        private void OnEnable()
        {
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
            gameContext.ChallengeController.OnTargetValueDecreased += HandleTargetValueDecreased;
            gameContext.ChallengeController.OnChallengeFailed += HandleChallengeFailed;
            gameContext.ChallengeController.OnChallengeCompleted += HandleChallengeCompleted;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
                gameContext.ChallengeController.OnTargetValueDecreased -= HandleTargetValueDecreased;
                gameContext.ChallengeController.OnChallengeFailed -= HandleChallengeFailed;
                gameContext.ChallengeController.OnChallengeCompleted -= HandleChallengeCompleted;
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            cameraFlipper.FlipHorizontal = gameContext.ChallengeController.CurrentChallenge.FlipHorizontal;
            cameraFlipper.FlipVertical = gameContext.ChallengeController.CurrentChallenge.FlipVertical;
        }

        private void HandleTargetValueDecreased(int value)
        {
            // Only one countdown runs at a time. A new peak replaces the running countdown and
            // starts again from the new value.
            StopAllCoroutines();
            StartCoroutine(DecreaseTargetValue(value));
        }

        private void HandleChallengeCompleted()
        {
            StopAllCoroutines();
        }

        private void HandleChallengeFailed()
        {
            StopAllCoroutines();
        }

        private IEnumerator DecreaseTargetValue(int value)
        {
            // Step size needed to reach zero in about DecreaseTargetValueDuration. For example, a
            // value of 100 with a 0.1 s interval and a 1 s duration gives ceil(10) = 10 per step.
            var dValue =
                Mathf.CeilToInt(value * config.DecreaseTargetValueInterval / config.DecreaseTargetValueDuration);
            yield return new WaitForSeconds(config.DecreaseTargetValueDelay);
            // With a step of 10, the value goes 100, 90, ..., 10 and the loop stops at 10, since
            // 10 > 10 is false. The final call then sets 0.
            while (value > dValue)
            {
                value -= dValue;
                gameContext.ChallengeController.UpdateValue(value);
                yield return new WaitForSeconds(config.DecreaseTargetValueInterval);
            }

            gameContext.ChallengeController.UpdateValue(0);
        }

        public void InitForContinue()
        {
            gameContext.ChallengeController.InitForContinue();
        }
    }
}
