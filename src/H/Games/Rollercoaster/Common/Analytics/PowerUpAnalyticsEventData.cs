/*
 * Base analytics payload: whether a video was used, and the cost.
 */
using System;

namespace H.Games.Rollercoaster.Common.Analytics
{
    [Serializable]
    public class PowerUpAnalyticsEventData
    {
        public bool video;
        public int cost;
    }
}
