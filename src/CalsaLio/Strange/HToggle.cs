/*
 * Wraps the required Unity Toggle as a view, forwarding each value change to OnClick while
 * enabled. Subclasses override ClickHandler and Setup to add behaviour.
 */
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using View = strange.extensions.mediation.impl.View;

namespace CalsaLio.Strange {

	[RequireComponent(typeof(Toggle))]
	public class HToggle : View {

		public event UnityAction<bool> OnClick;

		private Toggle toggle;

		protected Toggle Toggle {
			get {
				if(toggle != null) {
					return toggle;
				}
				return toggle = GetComponent<Toggle>();
			}
		}

		private void OnEnable() {
			// Added on enable and removed on disable, so a disabled view forwards no changes.
			Toggle.onValueChanged.AddListener(ClickHandler);
		}

		private void OnDisable() {
			Toggle.onValueChanged.RemoveListener(ClickHandler);
		}

		protected virtual void ClickHandler(bool value) {
			OnClick.Dispatch(value);
		}

		public virtual void Setup(bool value) {
			// The Toggle fires onValueChanged, and so ClickHandler, only when the value actually
			// changes.
			Toggle.isOn = value;
		}
	}
}
