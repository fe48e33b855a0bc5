/*
 * Adds nothing to HButton; the distinct type is what BindFeedbackWindowCommand maps to the send
 * mediators.
 */
namespace CalsaLio.Feedback.API
{
    using Strange;

    public class SendFeedbackButton : HButton
    {
    }
}
