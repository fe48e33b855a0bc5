using CalsaLio.API;
using CalsaLio.Strange;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
	/// <summary>
	/// One customization item: its icon, its state and the label that goes with it (price, ads to
	/// watch).
	/// </summary>
	public class CustomizationItemButton : HButton
	{
		[SerializeField] private Image icon;
		[SerializeField] private TMP_Text label;
		[SerializeField] private GameObject selectedMark;

		public CustomizationID Id { get; private set; }
		public CustomizationButtonState State { get; private set; }

		public void Setup(CustomizationID id, Sprite sprite)
		{
			Id = id;
			icon.sprite = sprite;
		}

		public void SetState(CustomizationButtonState state, string text)
		{
			State = state;
			label.text = text;
			selectedMark.SetActive(state == CustomizationButtonState.Selected);
		}
	}
}
