/*
 * Adds nothing to CloseWindowButton; the distinct type lets the feedback close button get its own
 * mediators.
 */
namespace CalsaLio.Feedback.API
{
    using Windows;

    public class CloseFeedbackWindowButton : CloseWindowButton
    {
    }
}
