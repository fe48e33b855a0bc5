/*
 * Average-score power-up analytics payload that adds the starting score.
 */
using System;

namespace H.Games.Rollercoaster.Common.Analytics
{
    [Serializable]
    public class AverageScoreAnalyticsEventData : PowerUpAnalyticsEventData
    {
        public int start_score;
    }
}
