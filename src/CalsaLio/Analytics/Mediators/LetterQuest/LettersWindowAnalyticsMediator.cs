/*
 * When the letters window hides, logs a close event through the letter quest model, with a name
 * chosen by the window's current state.
 */
namespace CalsaLio.Analytics.Mediators.LetterQuest {
    using CalsaLio.Analytics.Mediators.Base;
    using CalsaLio.Analytics.Models;
    using CalsaLio.LetterCollection.API.View;

    public class LettersWindowAnalyticsMediator : WindowAnalyticsMediatorBase<LettersWindow> {
        [Inject] LetterQuestAnalyticsModel lettersAnalyticsModel;

        protected override void LogCloseEvent() {
            // The letters container logs a screen close, the timer logs closing the timer.
            string eventName = View.State == LetterCollection.API.LettersWindowState.LettersContainer ? "letters_screen_closed" : "letters_timer_closed";
            // View.State is read at hide time, so the state the window is in when it closes
            // decides the event name.
            lettersAnalyticsModel.LogAnalytics(eventName, null);
        }
    }
}
