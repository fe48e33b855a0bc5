/*
 * Logs the "later" analytics event when the rate window's close button is clicked.
 */
using CalsaLio.Analytics;
using CalsaLio.Strange;

namespace CalsaLio.Rate.Implementation
{
	public class CloseRateWindowAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
	{
		protected override void OnClick()
		{
			LogEvent("later");
		}
	}
}
