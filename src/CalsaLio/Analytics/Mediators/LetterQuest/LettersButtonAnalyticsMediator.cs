/*
 * Logs the letters button's clicks as letters_button_clicked and its shows as letters_button_show.
 * Both carry ST3 from the current game state and go through the letter quest model.
 */
namespace CalsaLio.Analytics.Mediators.LetterQuest {
    using CalsaLio.Analytics.Models;
    using CalsaLio.LetterCollection.API.View.Buttons;

    public class LettersButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<LettersButton> {
        [Inject] GameStateAnalyticsModel gameStateAnalytics;

        protected override string OnClickEventName => "letters_button_clicked";
        protected override string St3 => gameStateAnalytics.State;

        /// <summary>
        /// OnShow is hooked after base registration and unhooked in OnRemove.
        /// </summary>
        public override void OnRegister() {
            base.OnRegister();

            View.OnShow += OnButtonShown;
        }

        public override void OnRemove() {
            base.OnRemove();

            View.OnShow -= OnButtonShown;
        }

        private void OnButtonShown() {
            lettersAnalytics.LogAnalytics("letters_button_show", st3: gameStateAnalytics.State);
        }
    }
}
