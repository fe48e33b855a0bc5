/*
 * Shared base for analytics on the feedback window's buttons: a subclass overrides OnClick and
 * calls LogEvent, which tags the named event with menu, rate and thumbsdown_window and sends it
 * with AnalyticsServiceType.Everything.
 */
namespace CalsaLio.Feedback.Implementation
{
	using Analytics;
	using CalsaLio.API;
	using Strange;

	public abstract class FeedbackWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
	{
		[Inject] protected IAnalyticsService analytics;
		[Inject] protected AnalyticsEventFactory factory;
		
		protected void LogEvent(string eventName)
		{
			analytics.LogEvent(factory.CreateEvent(eventName)
					.ST1("menu")
					.ST2("rate")
					.ST3("thumbsdown_window"),
				AnalyticsServiceType.Everything);
		}		
	}
}
