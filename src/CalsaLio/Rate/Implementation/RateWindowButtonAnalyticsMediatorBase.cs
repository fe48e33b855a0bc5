/*
 * Shared base for the rate window's analytics mediators. Each subclass passes only an event name;
 * the event always carries "menu" and "rate" and goes to AnalyticsServiceType.Everything.
 */
using CalsaLio.Analytics;
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Rate.Implementation
{
	public abstract class RateWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
	{
		[Inject]
		protected IAnalyticsService analytics;
		[Inject]
		protected AnalyticsEventFactory factory;

		protected void LogEvent(string eventName)
		{
			analytics.LogEvent(
				factory.CreateEvent(eventName)
					.ST1("menu")
					.ST2("rate"),
				AnalyticsServiceType.Everything);
		}
	}
}
