/*
 * Drives Time.timeScale from the score through the config's TimeScale lookup. It recalculates on
 * each score update unless the active challenge forces a fixed scale. The constructor applies an
 * initial scale, and Subscribe and Unsubscribe attach and detach the score and challenge handlers.
 */
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Core {
  public class TimeScaleController : ISignalListener {
    public float CurrentTimeScale { get; private set; }

    private readonly ChallengeController challengeController;
    private readonly ScoreController scoreController;
    private readonly GameCustomConfig config;
    
    /// <summary>
    /// A score offset subtracted before the lookup, so after a continue the speed curve is read
    /// from a lower point.
    /// </summary>
    private long baseScore;

    public TimeScaleController(ChallengeController challengeController, ScoreController scoreController,
      GameCustomConfig config) {
      this.challengeController = challengeController;
      this.scoreController = scoreController;
      this.config = config;
      UpdateTimeScale();
    }

    #region Mutation methods

    public void ResetForContinue() {
      if (!challengeController.IsTimeScaleForced()) {
        // For example, a score of 1000 and a ratio of 0.4 give a baseScore of 400, so the lookup
        // then uses 600; the cast drops any fraction.
        baseScore = (long) (scoreController.Score * config.TimeScaleContinueRatio);
        UpdateTimeScale();
      }
    }

    #endregion

    #region Event handlers

    public void Subscribe() {
      scoreController.OnScoreUpdated += HandleScoreUpdated;
      challengeController.OnChallengeActivated += HandleChallengeActivated;
    }

    public void Unsubscribe() {
      scoreController.OnScoreUpdated -= HandleScoreUpdated;
      challengeController.OnChallengeActivated -= HandleChallengeActivated;
    }

    private void HandleScoreUpdated() {
      if (!challengeController.IsTimeScaleForced()) UpdateTimeScale();
    }

    private void UpdateTimeScale() {
      CurrentTimeScale = CalculateTimeScale();
      UnityEngine.Time.timeScale = CurrentTimeScale;
    }

    private float CalculateTimeScale() {
      return config.TimeScale.GetValue(scoreController.Score - baseScore);
    }

    private void HandleChallengeActivated(ChallengeTypeEnum type) {
      if (challengeController.IsTimeScaleForced()) {
        // A forced scale is applied only when a challenge activates. While it is forced, score
        // updates and continues leave it unchanged.
        CurrentTimeScale = challengeController.CurrentChallenge.ForcedTimeScale;
        UnityEngine.Time.timeScale = CurrentTimeScale;
      }
    }

    #endregion
  }
}
