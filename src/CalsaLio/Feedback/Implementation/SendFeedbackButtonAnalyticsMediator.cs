/*
 * Logs the analytics event named feedback when the send-feedback button is clicked.
 */
namespace CalsaLio.Feedback.Implementation
{
    public class SendFeedbackButtonAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("feedback");
        }
    }
}
