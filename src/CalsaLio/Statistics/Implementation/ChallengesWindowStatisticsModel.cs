/*
 * Counts ended games in a prefs value that survives restarts; ResetGamesCounter sets it back to
 * zero.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation {
    /// <summary>
    /// Games ended since the challenges window was last shown, kept in prefs.
    /// </summary>
    [UsedImplicitly]
    public class ChallengesWindowStatisticsModel : IChallengesWindowStatistics {
        private readonly IntPP gamesPlayedWithoutShown = new IntPP("CalsaLio.Statistics.GamesPlayedWithoutChallengesWindow", 0);

        public ChallengesWindowStatisticsModel(GameEndSignal gameEnd) {
            // Listening starts when the model is constructed; every game end adds one, whether or
            // not the window was shown.
            gameEnd.AddListener(() => gamesPlayedWithoutShown.Value++);
        }

        public int GamesPlayedWithoutShown => gamesPlayedWithoutShown;

        public void ResetGamesCounter() {
            gamesPlayedWithoutShown.Value = 0;
        }
    }
}
