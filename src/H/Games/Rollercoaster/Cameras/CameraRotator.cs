/*
 * Tilts a Cinemachine camera toward randomly chosen roll angles while a challenge with a rotator
 * config is active. When a challenge activates, its config replaces Config and restarts a
 * coroutine. That coroutine sets the lens Dutch to the start angle for one frame, then picks a new
 * target angle from the config range at each interval. Update compares the transform's z rotation
 * with the target and drives Dutch at a fixed signed speed until the gap falls within the
 * configured tolerance. A pause resets Dutch to zero.
 */
using System.Collections;
using Cinemachine;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;

namespace H.Games.Rollercoaster.Cameras
{
    public class CameraRotator : MonoBehaviour
    {
        [SerializeField]
        private CinemachineVirtualCamera cmCamera;
        [SerializeField]
        private GameContext gameContext;
        public CameraRotatorConfig Config;
        private ChallengeController challengeController;
        private PauseController pauseController;
        private float angle;
        private float targetAngle;
        private Coroutine updateTargetAngleCoroutine;

        #region MonoBehaviour messages

        private void Awake()
        {
            // Controllers are taken from the shared context in Awake, before OnEnable subscribes
            // to them.
            challengeController = gameContext.ChallengeController;
            pauseController = gameContext.PauseController;
        }

        private void OnEnable()
        {
            challengeController.OnChallengeActivated += HandleChallengeActivated;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                challengeController.OnChallengeActivated -= HandleChallengeActivated;
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            // A challenge without a rotator config leaves the previous Config and coroutine
            // running.
            if (challengeController.CurrentChallenge.CameraRotatorConfig != null)
            {
                Config = challengeController.CurrentChallenge.CameraRotatorConfig;
                // Stopping the old coroutine ensures only one coroutine is picking target angles.
                if (updateTargetAngleCoroutine != null)
                {
                    StopCoroutine(updateTargetAngleCoroutine);
                }
                updateTargetAngleCoroutine = StartCoroutine(UpdateTargetAngle());
            }
        }

        private void Update()
        {
            if (Config == null)
            {
                return;
            }

            if (pauseController.Paused)
            {
                cmCamera.m_Lens.Dutch = 0;
                return;
            }
            angle = transform.rotation.eulerAngles.z;
            float dist = targetAngle - angle;
            float distOter = targetAngle - angle + 360;
            // Picks the shorter of the direct gap and the gap shifted by 360. Example: a target of
            // 10 and an angle of 350 give -340 and 20, so 20 wins.
            float curDist = Mathf.Abs(dist) < Mathf.Abs(distOter) ? dist : distOter;

            if (Mathf.Abs(curDist) > Config.MinUpdateAngleDiff)
            {
                // Dutch receives the signed RotationSpeed, not a target angle.
                cmCamera.m_Lens.Dutch = Mathf.Sign(curDist) * Config.RotationSpeed;
            }
            else
            {
                cmCamera.m_Lens.Dutch = 0;
            }
        }
        #endregion //MonoBehaviour messages

        private IEnumerator UpdateTargetAngle()
        {
            yield return null;
            cmCamera.m_Lens.Dutch = Config.StartAngle;
            yield return null;
            cmCamera.m_Lens.Dutch = 0;
            // The loop ends when the component is disabled or Config is cleared. While paused, the
            // interval still elapses but no new target is picked.
            while (enabled && Config != null)
            {
                yield return new WaitForSeconds(Config.UpdateAngleInterval);
                if (!pauseController.Paused)
                {
                    targetAngle = Config.TargetAngleRange.GetRandom();
                }
            }
        }
    }
}
