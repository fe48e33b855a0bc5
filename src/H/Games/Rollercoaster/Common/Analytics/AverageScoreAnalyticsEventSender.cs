/*
 * Gives the editor a create-menu asset that sends power-up analytics events with
 * AverageScoreAnalyticsEventData payloads.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Analytics
{
    [CreateAssetMenu(menuName = "Dorrania/Common/Analytics/Average Score Analytics Event Sender")]
    public class AverageScoreAnalyticsEventSender : PowerUpAnalyticsEventSender<AverageScoreAnalyticsEventData>
    {
    }
}
