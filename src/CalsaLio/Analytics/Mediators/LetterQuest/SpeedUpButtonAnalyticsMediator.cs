/*
 * Sets the letter quest click event for the speed-it-up button to letters_speedup_clicked, keeping
 * the base class's null ST3.
 */
namespace CalsaLio.Analytics.Mediators.LetterQuest {
    using CalsaLio.LetterCollection.API.View.Buttons;

    public class SpeedUpButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<SpeedItUpButton> {
        protected override string OnClickEventName => "letters_speedup_clicked";
    }
}
