/*
 * Acceleration power-up analytics payload: old and new level and acceleration, plus the inherited
 * video and cost fields.
 */
using System;

namespace H.Games.Rollercoaster.Common.Analytics
{
    [Serializable]
    public class AccelerationAnalyticsEventData : PowerUpAnalyticsEventData
    {
        public int acc_level;
        public int new_acc_level;
        public int acceleration;
        public int new_acceleration;
    }
}
