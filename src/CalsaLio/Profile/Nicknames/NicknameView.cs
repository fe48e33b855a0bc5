/*
 * Wraps a TextMeshPro input field. It exposes a write-only nickname and raises OnInput with the
 * field's text when editing ends.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Profile.Nicknames
{
	[RequireComponent(typeof(TMP_InputField))]
	public class NicknameView : strange.extensions.mediation.impl.View
	{
		public event UnityAction<string> OnInput;

		private TMP_InputField nicknameInput;

		private TMP_InputField NicknameInput
		{
			get
			{
				if(nicknameInput == null)
				{
					nicknameInput = GetComponent<TMP_InputField>();
				}
				return nicknameInput;
			}
		}

		public string Nickname
		{
			set => NicknameInput.text = value;
		}

		/// <summary>
		/// The listener is attached only while the component is enabled and removed in OnDisable,
		/// so repeated enabling never adds duplicates.
		/// </summary>
		private void OnEnable()
		{
			NicknameInput.onEndEdit.AddListener(OnEndEdit);
		}

		private void OnDisable()
		{
			NicknameInput.onEndEdit.RemoveListener(OnEndEdit);
		}

		private void OnEndEdit(string value)
		{
			// Sends the field's current text rather than the callback argument.
			OnInput.Dispatch(NicknameInput.text);
		}
	}
}
