/*
 * Logs the "thumbsdown" analytics event when the down-vote button is clicked.
 */
namespace CalsaLio.Rate.Implementation
{
	public class DownVoteButtonAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
	{
		protected override void OnClick()
		{
			LogEvent("thumbsdown");
		}
	}
}
