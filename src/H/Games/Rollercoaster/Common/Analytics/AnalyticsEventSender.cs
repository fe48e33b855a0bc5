/*
 * Sends power-up analytics events, naming each one by appending the event type to the base name
 * and attaching the data object as JSON.
 */
using CalsaLio.API;
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Analytics
{
    public class AnalyticsEventSender : IAnalyticsEventSender
    {
        public void Send(string name, EventTypeEnum type, object data)
        {
            // Types other than Show, Clicked and Finished send nothing. Example: Clicked turns the
            // name x into x_clicked.
            switch (type)
            {
                case EventTypeEnum.Show:
                    Send($"{name}_show", data);
                    break;
                case EventTypeEnum.Clicked:
                    Send($"{name}_clicked", data);
                    break;
                case EventTypeEnum.Finished:
                    Send($"{name}_finished", data);
                    break;
            }
        }

        private static void Send(string actionName, object eventData)
        {
            // JsonUtility writes the public fields of the serializable payload, including
            // inherited ones.
            HApi.Utils.SendAnalyticsEvent(actionName,
                new AnalyticsParamData("st1", "bonus"),
                new AnalyticsParamData("args", JsonUtility.ToJson(eventData)));
        }
    }
}
