/*
 * Config asset listing the challenges that ChallengeController looks up by Id, plus the ratio used
 * to pick a close-to-win failure title. Each ChallengeData entry holds the rules (type, target,
 * timer, report delays) and the scene settings that the activation listeners apply.
 */
using System;
using H.Games.Rollercoaster.Cameras;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Paths.Parts;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Challenges
{
    [CreateAssetMenu(menuName = "Dorrania/Challenges/Challenges Config")]
    public class ChallengeControllerConfig : BaseConfig
    {
        /// <summary>
        /// A failure counts as close to a win when progress divided by the goal is above this
        /// ratio.
        /// </summary>
        public float CloseToWinRatio;
        public ChallengeData[] Challenges;
    }

    [Serializable]
    public class ChallengeData
    {
        /// <summary>
        /// Looked up by ChallengeController.ActivateChallenge. If several entries share an Id, the
        /// first one is used.
        /// </summary>
        public string Id;
        public ChallengeTypeEnum Type;
        /// <summary>
        /// Compared with int scores and rounded for display.
        /// </summary>
        public float TargetValue;
        /// <summary>
        /// 0 means no timer. See IsTimeBased.
        /// </summary>
        public float Duration;
        /// <summary>
        /// Seconds added to the remaining time on a continue.
        /// </summary>
        public float ContinueBonusTime;
        /// <summary>
        /// Values at or below Epsilon leave the rigidbodies' gravity unchanged.
        /// </summary>
        public float ForcedGravityScale;
        /// <summary>
        /// Values at or below Epsilon mean the time scale is not forced.
        /// </summary>
        public float ForcedTimeScale;
        /// <summary>
        /// Death does not end the game while this challenge is active.
        /// </summary>
        public bool IgnoreDeath;
        /// <summary>
        /// When true, success is reported CompleteDelay seconds after the target is met. Otherwise
        /// it is reported at the finish line.
        /// </summary>
        public bool CompleteImmediately;
        public float CompleteDelay;
        /// <summary>
        /// When true, failure is reported FailDelay seconds after it happens. Otherwise it is
        /// reported at the finish line.
        /// </summary>
        public bool FailImmediately;
        public float FailDelay;
        public CameraRotatorConfig CameraRotatorConfig;
        public bool FlipHorizontal;
        public bool FlipVertical;
        /// <summary>
        /// Null keeps the player's current movement config.
        /// </summary>
        public PlayerMovementConfig PlayerMovementConfig;
        public LevelItemConfig LevelConfig;
        public PathItemConfig PathConfig;
        public ChallengePartData PartData;

        public bool IsTargetValueBased()
        {
            return Type == ChallengeTypeEnum.TotalScore || Type == ChallengeTypeEnum.SingleScore;
        }

        public bool IsTimeBased()
        {
            return Duration > Mathf.Epsilon;
        }
    }
}
