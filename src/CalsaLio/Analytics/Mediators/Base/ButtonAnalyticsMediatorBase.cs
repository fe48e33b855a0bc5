/*
 * A shared base that gives button analytics mediators the injected analytics service and event
 * factory for their subclasses to use.
 */
namespace CalsaLio.Analytics.Mediators.Base
{
    using CalsaLio.Strange;

    public abstract class ButtonAnalyticsMediatorBase<T> : HButtonMediator<T> where T : HButton
    {
        [Inject] protected IAnalyticsService analytics;
        [Inject] protected AnalyticsEventFactory factory;
    }
}
