/*
 * Passengers power-up analytics payload with the old and new passengers level.
 */
using System;

namespace H.Games.Rollercoaster.Common.Analytics
{
    [Serializable]
    public class PassengersAnalyticsEventData : PowerUpAnalyticsEventData
    {
        public int passengers_level;
        public int new_passengers_level;
    }
}
