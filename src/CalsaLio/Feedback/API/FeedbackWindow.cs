/*
 * Adds nothing to Window; it only gives the feedback window a distinct type.
 */
namespace CalsaLio.Feedback.API
{
    using Windows;

    public class FeedbackWindow : Window
    {
    }
}
