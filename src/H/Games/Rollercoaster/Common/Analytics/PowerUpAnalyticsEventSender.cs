/*
 * Turns a power-up event type plus a data object into an analytics call through HApi.Utils. The
 * public Send maps the event type to a suffix on the serialized eventName. The private Send
 * attaches a fixed "st1" parameter and the data serialized as JSON. Subclasses only close the
 * generic type so Unity can create concrete assets.
 */
using CalsaLio.API;
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Analytics
{
    public class PowerUpAnalyticsEventSender<TPowerUpAnalyticsEventData>
        : ScriptableObject, IPowerUpAnalyticsEventSender<TPowerUpAnalyticsEventData>
    {
        [SerializeField]
        private string eventName;

        public void Send(EventTypeEnum type, TPowerUpAnalyticsEventData data)
        {
            // Only Show, Clicked and Finished produce an event. Any other enum value sends
            // nothing. For eventName "boost", Clicked sends "boost_clicked".
            switch (type)
            {
                case EventTypeEnum.Show:
                    Send(eventName + "_show", data);
                    break;
                case EventTypeEnum.Clicked:
                    Send(eventName + "_clicked", data);
                    break;
                case EventTypeEnum.Finished:
                    Send(eventName + "_finished", data);
                    break;
            }
        }

        private void Send(string actionName, TPowerUpAnalyticsEventData eventData)
        {
            // JsonUtility serializes only the fields Unity can serialize, so that is all that
            // reaches the "args" parameter.
            HApi.Utils.SendAnalyticsEvent(actionName,
                new AnalyticsParamData("st1", "bonus"),
                new AnalyticsParamData("args", JsonUtility.ToJson(eventData)));
        }
    }
}
