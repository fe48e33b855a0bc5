/*
 * Sends named analytics events with a show, click or finish type and a payload.
 */
namespace H.Games.Rollercoaster.Common.Analytics
{
    public interface IAnalyticsEventSender
    {
        void Send(string name, EventTypeEnum type, object data);
    }
    
    public enum EventTypeEnum
    {
        Show,
        Clicked,
        Finished
    }
}
