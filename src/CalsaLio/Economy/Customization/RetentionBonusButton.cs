using CalsaLio.Strange;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
	/// <summary>
	/// The retention gift: its icon and the wait left (mm:ss), or "OPEN" once it is ready.
	/// </summary>
	public class RetentionBonusButton : HButton
	{
		[SerializeField] private Image icon;
		[SerializeField] private TMP_Text timerText;

		public void SetIcon(Sprite sprite) => icon.sprite = sprite;

		public void SetSecondsLeft(int seconds)
		{
			timerText.text = seconds > 0 ? $"{seconds / 60:00}:{seconds % 60:00}" : "OPEN";
		}
	}
}
