/*
 * Base mediator that subscribes to its toggle view's OnClick while registered and passes each
 * value to the subclass.
 */
using UnityEngine;

namespace CalsaLio.Strange {

	/// <summary>
	/// Create child class for this
	/// </summary>
	public abstract class HToggleMediator<T> : HMediator<T> where T : HToggle {

		public override void OnRegister() {
			View.OnClick += OnClick;
		}

		public override void OnRemove() {
			// Unsubscribes so a removed mediator gets no clicks.
			View.OnClick -= OnClick;
		}

		protected abstract void OnClick(bool value);

		protected void Setup(bool value) {
			View.Setup(value);
		}
	}
}
