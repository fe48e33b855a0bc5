/*
 * Decides whether the challenge invitation may show. Challenges must be enabled, none may be
 * completed, and, unless ShowWhenNoChallengeCompleted is set, none may be started. After those
 * checks, the base games-played rule has the last word.
 */
using System;
using CalsaLio.Challenges.API.Configs;
using H.Games.Rollercoaster.Output.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges
{
    public class ChallengeInvitationController : BaseInvitationController<ChallengeInvitationData>
    {
        private readonly ChallengesConfig challengesConfig;
        private readonly ChallengeStateController challengeStateController;

        public ChallengeInvitationController(ChallengeInvitationData config, ChallengesConfig challengesConfig,
            ChallengeStateController challengeStateController) : base(config)
        {
            this.challengesConfig = challengesConfig;
            this.challengeStateController = challengeStateController;
        }

        /// <summary>
        /// Checks run in order and the first failure returns false. With 0 completed and 2 started,
        /// a false flag hides the invite; a true flag leaves the decision to the base rule.
        /// </summary>
        public override bool CanShow(int gamesPlayed)
        {
            if (!challengesConfig.IsEnabled)
            {
                return false;
            }
            
            if (challengeStateController.ChallengesCompleted > 0)
            {
                return false;
            }

            if (!config.ShowWhenNoChallengeCompleted && challengeStateController.ChallengesStarted > 0)
            {
                return false;
            }
            
            return base.CanShow(gamesPlayed);
        }
    }

    [Serializable]
    public class ChallengeInvitationData : InvitationData
    {
        /// <summary>
        /// When true, the invite can still appear after challenges were started, as long as none
        /// was completed.
        /// </summary>
        public bool ShowWhenNoChallengeCompleted;
    }
}
