/*
 * A base for letter quest buttons: each click sends the subclass's event name and its St3 value to
 * LetterQuestAnalyticsModel.
 */
namespace CalsaLio.Analytics.Mediators.LetterQuest {
    using CalsaLio.Analytics.Mediators.Base;
    using CalsaLio.Analytics.Models;
    using CalsaLio.Strange;

    public abstract class LetterButtonAnalyticsMediatorBase<T> : ButtonAnalyticsMediatorBase<T> where T : HButton {
        [Inject] protected LetterQuestAnalyticsModel lettersAnalytics;

        protected abstract string OnClickEventName { get; }
        /// <summary>
        /// Null by default; subclasses override it to pass an ST3 value with the click.
        /// </summary>
        protected virtual string St3 => null;

        protected override void OnClick() {
            lettersAnalytics.LogAnalytics(OnClickEventName, st3: St3);
        }
    }
}
