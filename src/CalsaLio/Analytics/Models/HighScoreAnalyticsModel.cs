/*
 * Logs milestone events as the best score passes fixed thresholds, with each milestone logged at
 * most once. The highest milestone already logged is kept in an IntPP under a fixed key. Each
 * best-score change logs every threshold up to the new best that lies above it.
 */
using CalsaLio.Score.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class HighScoreAnalyticsModel
    {
        const string HIGHEST_SCORE_LOGGED_KEY = "CalsaLio.Analytics.Model.HighestScoreLogged";
        
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] IScoreModel scoreModel;
        
        readonly int[] highScoresToLog = 
        {
            10, 25, 50, 75, 100, 150, 200, 250, 500, 1000
        };
        readonly IntPP highestScoreLogged = new IntPP(HIGHEST_SCORE_LOGGED_KEY, 0);

        public void Init()
        {
            scoreModel.OnBestScoreChange += OnBestScore;
        }

        ~HighScoreAnalyticsModel()
        {
            scoreModel.OnBestScoreChange -= OnBestScore;
        }

        void OnBestScore(int newBestScore)
        {
            // The list is ascending, so the loop stops at the first threshold above the new best.
            // E.g. with 25 logged and a new best of 120, it logs hscore_50, hscore_75 and
            // hscore_100, then stores 100.
            for (int i = 0 ; i < highScoresToLog.Length && highScoresToLog[i] <= newBestScore ; i++)
            {
                var value = highScoresToLog[i];
                if (value > highestScoreLogged)
                {
                    LogHighScore(value);
                }
            }
        }

        void LogHighScore(int value)
        {
            var analyticsEvent = factory.CreateEvent("hscore_" + value).ST1("gameplay");
            analytics.LogEvent(analyticsEvent);
            highestScoreLogged.Value = value;
        }
    }
}
