/*
 * Logs the "thumbsup" analytics event when the up-vote button is clicked.
 */
namespace CalsaLio.Rate.Implementation
{
	public class UpVoteButtonAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
	{
		protected override void OnClick()
		{
			LogEvent("thumbsup");
		}
	}
}
