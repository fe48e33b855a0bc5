/*
 * Base class for analytics commands. It injects the event factory and the service, and Event
 * returns a factory-built event with the common parameters.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public abstract class AnalyticsCommand : HCommand
    {
        [Inject] protected AnalyticsEventFactory factory;
        [Inject] protected IAnalyticsService analytics;
    
        protected AnalyticsEvent Event(string eventName)
        {
            return factory.CreateEvent(eventName);
        }
    }
}
