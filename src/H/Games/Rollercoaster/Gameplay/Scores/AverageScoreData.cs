/*
 * Keeps a total score and a game count. AverageScore uses integer division and returns 0 when no
 * games are counted. SubstractScore reverses one AddScore with the same score.
 */
using System;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Scores
{
    [Serializable]
    public class AverageScoreData
    {
        [SerializeField]
        private int totalScore;

        [SerializeField]
        private int gamesCount;

        public AverageScoreData()
        {
        }

        public AverageScoreData(int totalScore, int gamesCount)
        {
            this.totalScore = totalScore;
            this.gamesCount = gamesCount;
        }
        
        public int AverageScore
        {
            // For example, 250 over 3 games gives 83. A count of zero or below gives 0.
            get { return this.gamesCount > 0 ? this.totalScore / this.gamesCount : 0; }
        }

        public void AddScore(int score)
        {
            this.totalScore += score;
            this.gamesCount++;
        }

        public void SubstractScore(int score)
        {
            this.totalScore -= score;
            this.gamesCount--;
        }
    }
}
