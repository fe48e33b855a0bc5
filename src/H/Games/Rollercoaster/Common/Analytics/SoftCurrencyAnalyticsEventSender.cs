/*
 * Gives the editor a create-menu asset that sends power-up analytics events with the base
 * PowerUpAnalyticsEventData payload.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Analytics
{
    [CreateAssetMenu(menuName = "Dorrania/Common/Analytics/Soft Currency Analytics Event Sender")]
    public class SoftCurrencyAnalyticsEventSender : PowerUpAnalyticsEventSender<PowerUpAnalyticsEventData>
    {
    }
}
