/*
 * Runs the rules of one challenge at a time: its timer, its score target and its success or
 * failure. GameplayController picks the challenge by id through ActivateChallenge, and
 * OnChallengeActivated lets scene components apply its settings. Score and game-state events, plus
 * an external Update(deltaTime) call, move the challenge toward completion or failure. Either
 * outcome is reported to HApi.Gameplay once, guarded by reported. The report happens right away
 * after a delay when the challenge is set to, otherwise when FinishActivator calls FinishChallenge
 * at the end of the track. ChallengeMediator drains the single-score value back toward zero
 * through UpdateValue and calls InitForContinue after a continue.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Cameras;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.Scores;
using H.Games.Rollercoaster.Output.Challenges;
using H.Games.Rollercoaster.Output.Common;
using H.Games.Rollercoaster.Paths.Parts;
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Challenges
{
    public class ChallengeController : ISignalListener, IUpdateable
    {
        public UnityAction<ChallengeTypeEnum> OnChallengeActivated;
        /// <summary>
        /// Passes the current value and the target rounded to an int, for example (120, 150) for a
        /// target of 150.0.
        /// </summary>
        public UnityAction<int, int> OnTargetValueUpdated;
        /// <summary>
        /// Carries the new single-score peak. ChallengeMediator starts draining it from this value.
        /// </summary>
        public UnityAction<int> OnTargetValueDecreased;
        public UnityAction<float> OnTimeUpdated;
        public UnityAction OnChallengeStarted;
        public UnityAction OnChallengeCompleted;
        public UnityAction OnChallengeFailed;
        public UnityAction OnChallengeContinued;

        private readonly ChallengeControllerConfig config;
        private readonly ScoreController scoreController;
        private readonly GameStateController gameStateController;
        private readonly PlayerHealthController playerHealthController;
        private readonly PlayerGroundController playerGroundController;
        private readonly Transform player;
        private readonly ChallengeDistanceCalculator challengeDistanceCalculator;
        private readonly ITitleProvider failureTitleProvider;
        private readonly ITitleProvider successTitleProvider;

        /// <summary>
        /// Total score at the previous score update. SingleScore challenges use it to get the
        /// points gained since then.
        /// </summary>
        private int prevScore;
        /// <summary>
        /// The current single-score value. It rises to a new gain when the gain beats it, and is
        /// lowered by UpdateValue as ChallengeMediator drains it.
        /// </summary>
        private int singleScore;
        /// <summary>
        /// Highest singleScore of the run. Draining does not lower it, so the finish check and the
        /// close-to-win check see the best gain.
        /// </summary>
        private int maxSingleScore;
        /// <summary>
        /// True once play has begun for this run. InitForContinue clears it so the next play state
        /// restarts the timer.
        /// </summary>
        private bool started;
        /// <summary>
        /// Set by InitForContinue and passed to the distance calculator, so the distance can differ
        /// after a continue.
        /// </summary>
        private bool afterContinue;

        public bool ChallengeCompleted { get; private set; }
        public bool ChallengeFailed { get; private set; }
        /// <summary>
        /// Seconds left on the timer. It starts at the challenge's Duration and is clamped at 0
        /// when it runs out.
        /// </summary>
        public float Time { get; private set; }
        public ChallengeData CurrentChallenge { get; private set; }

        public ChallengeController(ChallengeControllerConfig config, GameStateController gameStateController,
            ScoreController scoreController,
            PlayerHealthController playerHealthController, PlayerGroundController playerGroundController,
            Transform player, ChallengeDistanceCalculator challengeDistanceCalculator,
            ITitleProvider failureTitleProvider, ITitleProvider successTitleProvider)
        {
            this.config = config;
            this.scoreController = scoreController;
            this.gameStateController = gameStateController;
            this.playerHealthController = playerHealthController;
            this.playerGroundController = playerGroundController;
            this.player = player;
            this.challengeDistanceCalculator = challengeDistanceCalculator;
            this.failureTitleProvider = failureTitleProvider;
            this.successTitleProvider = successTitleProvider;
        }

        public void ActivateChallenge(string challengeId)
        {
            // Linear search in which the first entry with a matching id wins. If none matches,
            // CurrentChallenge keeps its previous value.
            foreach (var data in config.Challenges)
            {
                if (data.Id == challengeId)
                {
                    CurrentChallenge = data;
                    break;
                }
            }

            // Clear reads CurrentChallenge.Duration, so it must run after the challenge is chosen.
            Clear();

            if (OnChallengeActivated != null)
                OnChallengeActivated(CurrentChallenge.Type);
        }

        private void Clear()
        {
            ChallengeCompleted = false;
            ChallengeFailed = false;
            maxSingleScore = 0;
            singleScore = 0;
            prevScore = 0;
            Time = CurrentChallenge.Duration;
            timeIsRunningOut = false;
            oneLastJump = false;
            started = false;
            afterContinue = false;
            reported = false;
        }

        /// <summary>
        /// Set when time runs out while the player is in the air in a score challenge. The jump may
        /// still score, and the next score update that falls short of the target then fails the
        /// challenge.
        /// </summary>
        private bool oneLastJump;
        /// <summary>
        /// The framework hears the result once.
        /// </summary>
        private bool reported;

        public void FinishChallenge()
        {
            // Any other challenge type makes FinishChallenge do nothing.
            switch (CurrentChallenge.Type)
            {
                case ChallengeTypeEnum.Simple:
                    FinishSimpleChallenge();
                    break;
                case ChallengeTypeEnum.TotalScore:
                    FinishScoreChallenge();
                    break;
                case ChallengeTypeEnum.SingleScore:
                    FinishScoreChallenge();
                    break;
            }
        }

        private void FinishSimpleChallenge()
        {
            // A Simple challenge has no target, so reaching the finish completes it unless a
            // timeout already failed it.
            if (ChallengeFailed)
            {
                FailChallenge();
            }
            else
            {
                ChallengeCompleted = true;
                if (OnChallengeCompleted != null)
                    OnChallengeCompleted();

                CompleteChallenge();
            }
        }

        private void FinishScoreChallenge()
        {
            // A score challenge that reaches the finish without meeting its target fails there. On
            // a limited part the best single score is judged here.
            if (!ChallengeCompleted && !ChallengeFailed && CurrentChallenge.Type == ChallengeTypeEnum.SingleScore
                && maxSingleScore >= CurrentChallenge.TargetValue)
            {
                ChallengeCompleted = true;
                if (OnChallengeCompleted != null)
                    OnChallengeCompleted();
            }

            if (ChallengeCompleted)
            {
                CompleteChallenge();
            }
            else
            {
                // The failure event is raised only if no earlier failure raised it.
                // ChallengeFailed is then set for the report either way.
                if (!ChallengeFailed && OnChallengeFailed != null)
                    OnChallengeFailed();
                ChallengeFailed = true;

                FailChallenge();
            }
        }

        public void Subscribe()
        {
            // Must be paired with Unsubscribe, since both handlers are added to long-lived
            // controllers.
            scoreController.OnScoreUpdated += HandleScoreUpdated;
            gameStateController.OnStateChanged += HandleStateChanged;
        }

        public void Unsubscribe()
        {
            scoreController.OnScoreUpdated -= HandleScoreUpdated;
            gameStateController.OnStateChanged -= HandleStateChanged;
        }

        /// <summary>
        /// Play starts (or resumes after a continue) on the player's first input.
        /// </summary>
        private void HandleStateChanged(GameStateEnum state)
        {
            // Both fresh play and play after a continue start the challenge. HandleInputStarted
            // ignores repeats through started.
            if (state == GameStateEnum.Playing || state == GameStateEnum.ContinuePlaying)
                HandleInputStarted();
        }

        private void HandleScoreUpdated()
        {
            // Once a challenge has failed, score changes are ignored, so the target display
            // freezes at its last value.
            if (CurrentChallenge != null && !ChallengeFailed)
            {
                switch (CurrentChallenge.Type)
                {
                    case ChallengeTypeEnum.TotalScore:
                        HandleTotalScoreUpdated();
                        break;
                    case ChallengeTypeEnum.SingleScore:
                        HandleSingleScoreUpdated();
                        break;
                }
            }
        }

        private void HandleTotalScoreUpdated()
        {
            // Completion is checked before the last-jump failure, so a landing that reaches the
            // target after time ran out still wins.
            if (scoreController.Score >= CurrentChallenge.TargetValue)
                CompleteChallengeWithDelay();
            else if (oneLastJump)
                FailChallengeWithDelay();

            if (OnTargetValueUpdated != null)
                OnTargetValueUpdated(scoreController.Score, Mathf.RoundToInt(CurrentChallenge.TargetValue));
        }

        private void HandleSingleScoreUpdated()
        {
            // Points gained since the last update. For example, a total going from 40 to 95 gives
            // a gain of 55.
            var score = scoreController.Score - prevScore;
            prevScore = scoreController.Score;
            // A gain counts only if it beats the value that is left. If draining has brought
            // singleScore down to 10, a gain of 15 replaces it and a gain of 8 is ignored.
            if (singleScore < score)
            {
                singleScore = score;

                if (maxSingleScore < singleScore)
                    maxSingleScore = singleScore;

                if (OnTargetValueUpdated != null)
                    OnTargetValueUpdated(singleScore, Mathf.RoundToInt(CurrentChallenge.TargetValue));

                // On a part where PartData.IsLimited() is true, a single score never completes
                // during play. It is judged at the finish instead.
                if (!CurrentChallenge.PartData.IsLimited() && singleScore >= CurrentChallenge.TargetValue)
                {
                    CompleteChallengeWithDelay();
                }
                else if (oneLastJump)
                {
                    FailChallengeWithDelay();
                }
                else
                {
                    // A new peak that neither wins nor ends the last jump starts the drain in
                    // ChallengeMediator.
                    if (OnTargetValueDecreased != null)
                        OnTargetValueDecreased(singleScore);
                }
            }
        }

        /// <summary>
        /// Overwrites singleScore without touching maxSingleScore and notifies the display.
        /// ChallengeMediator uses it to count the value down.
        /// </summary>
        public void UpdateValue(int value)
        {
            singleScore = value;

            if (OnTargetValueUpdated != null)
                OnTargetValueUpdated(singleScore, Mathf.RoundToInt(CurrentChallenge.TargetValue));
        }

        private void HandleInputStarted()
        {
            if (!started)
            {
                started = true;

                // The timer only runs after this point, so time does not pass before the first
                // input.
                if (IsTimeChallenge())
                    timeIsRunningOut = true;

                if (OnChallengeStarted != null)
                    OnChallengeStarted();
            }
        }

        /// <summary>
        /// True while the countdown is running. It is set on start and cleared when time runs out
        /// or when a continue happens.
        /// </summary>
        private bool timeIsRunningOut;

        public void Update(float deltaTime)
        {
            if (IsTimeChallenge())
            {
                // The clock stops once the challenge is resolved, and also while the player has no
                // health left.
                if (!ChallengeCompleted && !ChallengeFailed && timeIsRunningOut && playerHealthController.Health > 0f)
                {
                    Time -= deltaTime;
                    // For example, with 0.01 s left and a 0.02 s frame, Time drops below Epsilon
                    // and is clamped to 0.
                    if (Time < Mathf.Epsilon)
                    {
                        Time = 0f;
                        timeIsRunningOut = false;

                        // A score challenge that runs out of time in mid-air gets one last jump. A
                        // Simple challenge, or a player near the ground, fails at once.
                        if (CurrentChallenge.Type != ChallengeTypeEnum.Simple && !playerGroundController.IsNearGround)
                            oneLastJump = true;
                        else
                            FailChallengeWithDelay();
                    }

                    if (OnTimeUpdated != null)
                        OnTimeUpdated(Time);
                }
            }
        }

        private void CompleteChallengeWithDelay()
        {
            ChallengeCompleted = true;
            if (OnChallengeCompleted != null)
                OnChallengeCompleted();

            // Without CompleteImmediately, only the flag and the event are set here. The report
            // waits for FinishChallenge at the finish line.
            if (CurrentChallenge.CompleteImmediately)
                DOVirtual.DelayedCall(CurrentChallenge.CompleteDelay, CompleteChallenge);
        }

        private void FailChallengeWithDelay()
        {
            ChallengeFailed = true;
            if (OnChallengeFailed != null)
                OnChallengeFailed();

            // Without FailImmediately, the report waits for FinishChallenge, which sees
            // ChallengeFailed and fails the challenge there.
            if (CurrentChallenge.FailImmediately)
                DOVirtual.DelayedCall(CurrentChallenge.FailDelay, FailChallenge);
        }

        private void CompleteChallenge()
        {
            // Both the delayed calls and FinishChallenge can reach here. The first report wins and
            // later calls do nothing.
            if (reported)
                return;
            reported = true;
            var title = successTitleProvider.GetTitle(false);
            HApi.Gameplay.CompleteChallenge();
        }

        private void FailChallenge()
        {
            if (reported)
                return;
            reported = true;
            // The failure title depends on how close the player came.
            var title = failureTitleProvider.GetTitle(WasCloseToWin());
            HApi.Gameplay.FailChallenge(title);
        }

        private bool WasCloseToWin()
        {
            switch (CurrentChallenge.Type)
            {
                case ChallengeTypeEnum.Simple:
                    // Simple challenges compare the player's x position with the challenge
                    // distance. For example, 80 out of 100 is 0.8.
                    return GetPlayerDistance() / GetChallengeDistance() > config.CloseToWinRatio;
                case ChallengeTypeEnum.SingleScore:
                    // The best single gain against the target is a float division. For example, 90
                    // out of 120 is 0.75, which beats a ratio of 0.7.
                    return maxSingleScore / CurrentChallenge.TargetValue > config.CloseToWinRatio;
                case ChallengeTypeEnum.TotalScore:
                    return scoreController.Score / CurrentChallenge.TargetValue > config.CloseToWinRatio;
            }

            return false;
        }

        private bool IsTimeChallenge()
        {
            return IsActive() && CurrentChallenge.IsTimeBased();
        }

        /// <summary>
        /// With no challenge, scoring is always allowed. Under a Simple challenge it never is.
        /// Under a score challenge it is allowed until the challenge is completed or failed.
        /// </summary>
        public bool CanScore()
        {
            return !IsActive() || IsScoreType() && !ChallengeCompleted && !ChallengeFailed;
        }

        public bool IsActive()
        {
            return CurrentChallenge != null;
        }

        /// <summary>
        /// Reads CurrentChallenge without a null check, so it needs an active challenge.
        /// </summary>
        public bool IgnoreDeath()
        {
            return CurrentChallenge.IgnoreDeath;
        }

        public bool IsTimeScaleForced()
        {
            // A ForcedTimeScale of 0 means the time scale is not forced.
            return IsActive() && CurrentChallenge.ForcedTimeScale > Mathf.Epsilon;
        }

        private bool IsScoreType()
        {
            switch (CurrentChallenge.Type)
            {
                case ChallengeTypeEnum.SingleScore:
                case ChallengeTypeEnum.TotalScore:
                    return true;
                default:
                    return false;
            }
        }

        public void InitForContinue()
        {
            // A continue before play started changes nothing.
            if (started)
            {
                started = false;
                afterContinue = true;
                if (IsTimeChallenge())
                {
                    timeIsRunningOut = false;
                    // The timer stays stopped until the next play state. For example, 0 s left
                    // plus a 5 s ContinueBonusTime gives 5 s.
                    Time += CurrentChallenge.ContinueBonusTime;
                    if (OnTimeUpdated != null)
                        OnTimeUpdated(Time);
                }

                if (OnChallengeContinued != null)
                    OnChallengeContinued();
            }
        }

        public float GetPlayerDistance()
        {
            // Distance is taken as the player's world x position.
            return player.position.x;
        }

        public float GetChallengeDistance()
        {
            return challengeDistanceCalculator.CalculateDistance(CurrentChallenge, afterContinue);
        }
    }
}
