/*
 * Logs the analytics event named later when the feedback window's close button is clicked.
 */
namespace CalsaLio.Feedback.Implementation
{
    public class CloseFeedbackWindowAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("later");
        }
    }
}
