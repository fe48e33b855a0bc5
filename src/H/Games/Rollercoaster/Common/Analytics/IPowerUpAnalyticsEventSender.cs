namespace H.Games.Rollercoaster.Common.Analytics
{
    /// <summary>
    /// Sends a power-up's analytics event of the given stage under the sender's own event name.
    /// </summary>
    public interface IPowerUpAnalyticsEventSender<TPowerUpAnalyticsEventData>
    {
        void Send(EventTypeEnum type, TPowerUpAnalyticsEventData data);
    }
}
