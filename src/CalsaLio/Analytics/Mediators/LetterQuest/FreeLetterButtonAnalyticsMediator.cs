/*
 * Sets the letter quest click event for the free letter button to free_letter_clicked, keeping the
 * base class's null ST3.
 */
namespace CalsaLio.Analytics.Mediators.LetterQuest {
    using CalsaLio.LetterCollection.API.View.Buttons;

    public class FreeLetterButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<FreeLetterButton> {
        protected override string OnClickEventName => "free_letter_clicked";
    }
}
