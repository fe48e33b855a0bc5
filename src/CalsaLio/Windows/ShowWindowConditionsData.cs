/*
 * Decides from score and lifetime statistics whether an optional window may be shown now. It must
 * be enabled, enough games must have passed, and the last game must reach a set percentage of the
 * best score.
 */
using System;
using CalsaLio.Score.API;
using CalsaLio.Statistics.API;
using UnityEngine;

namespace CalsaLio.Windows
{
    [Serializable]
    public class ShowWindowConditionsData
    {
        [SerializeField] private bool isEnabled = true;

        [SerializeField] private int gamesBeforeFirstShow = 10;
        [SerializeField] private int gamesBetweenImpressions = 10;
        [SerializeField] private float minLastGameHighScorePercent = 50;

        public bool AreConditionsMet(IScoreModel score, ILifetimeStatistics statistics, int playedGamesCountOnLastShowed)
        {
            return isEnabled
                   && EnoughGamesPlayed(statistics, playedGamesCountOnLastShowed)
                   && score.PercentOfBestScoreInLastGame >= minLastGameHighScorePercent;
        }
        
        private bool EnoughGamesPlayed(ILifetimeStatistics statistics, int playedGamesCountOnLastShowed)
        {
            // A stored count of 0 means the window was never shown, so the first show needs 10
            // games with the defaults. If it was last shown at 20 games, then at 30 the gap of 10
            // fails the strict check below, while at 31 it passes.
            bool isFirstTime = playedGamesCountOnLastShowed == 0;
            if (isFirstTime)
            {
                return statistics.GamesPlayed >= gamesBeforeFirstShow;
            }

            long gamesPlayedFromTheLastShow = statistics.GamesPlayed - playedGamesCountOnLastShowed; 
            return gamesPlayedFromTheLastShow > gamesBetweenImpressions;
        }
    }
}
