/*
 * Connects the feedback window's two button types to their mediators. The send button gets the
 * email, window-closing, HButtonSoundMediator and analytics mediators. The close button gets the
 * same set without the email mediator, and with its own analytics mediator.
 */
namespace CalsaLio.Feedback.ContextBinding
{
    using API;
    using Implementation;
    using Strange;
    using Strange.Audio;
    using Windows;

    public class BindFeedbackWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<SendFeedbackButton>()
                .ToMediator<SendFeedbackButtonMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<SendFeedbackButtonAnalyticsMediator>();
            
            mediationBinder.BindView<CloseFeedbackWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseFeedbackWindowAnalyticsMediator>();
        }
    }
}
