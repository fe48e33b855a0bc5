/*
 * A base for window mediators that log an event when their window hides; subclasses supply only
 * LogCloseEvent.
 */
namespace CalsaLio.Analytics.Mediators.Base {
    using CalsaLio.Strange;
    using CalsaLio.Windows;

    public abstract class WindowAnalyticsMediatorBase<T> : HMediator<T> where T : Window {
        protected abstract void LogCloseEvent();

        /// <summary>
        /// Overrides must call base.OnRegister, or the close event is never hooked and never
        /// logged.
        /// </summary>
        public override void OnRegister() {
            View.OnWindowHide += LogCloseEvent;
        }

        public override void OnRemove() {
            View.OnWindowHide -= LogCloseEvent;
        }
    }
}
