/*
 * Gives the editor a create-menu asset that sends power-up analytics events with
 * AccelerationAnalyticsEventData payloads.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Analytics
{
    [CreateAssetMenu(menuName = "Dorrania/Common/Analytics/Acceleration Analytics Event Sender")]
    public class AccelerationAnalyticsEventSender : PowerUpAnalyticsEventSender<AccelerationAnalyticsEventData>
    {
    }
}
