using CalsaLio.API;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Scores
{
    /// <summary>
    /// The run's score. Passing the best score the run started with raises OnHighScoreReached once.
    /// </summary>
    public class ScoreController
    {
        public UnityAction OnScoreUpdated;
        public UnityAction OnHighScoreReached;

        private readonly int bestScore;
        private bool highScoreReached;

        public int Score { get; private set; }

        public ScoreController(int bestScore)
        {
            this.bestScore = bestScore;
        }

        /// <summary>
        /// Adds points and reports the new score to the framework. isPerfect (a perfect landing's
        /// points) counts like any other points.
        /// </summary>
        public void IncreaseScore(int value, bool isPerfect)
        {
            Score += value;
            HApi.Gameplay.SetCurrentScore(Score);
            OnScoreUpdated?.Invoke();

            if (!highScoreReached && Score > bestScore)
            {
                highScoreReached = true;
                OnHighScoreReached?.Invoke();
            }
        }
    }
}
