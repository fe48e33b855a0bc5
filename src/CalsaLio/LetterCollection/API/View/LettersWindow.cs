/*
 * Holds the letters window's widgets and switches between its two panels. Setting State turns on
 * the letters container only for LettersContainer and the timer container only for Timer, so any
 * other value hides both. The reward area shows either a currency amount or an item icon, and each
 * call hides the other.
 */
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.LetterCollection.API.View
{
	/// <summary>
	/// Letters window: the word being collected or the timer to the next word, with the word's
	/// reward (a currency amount or an item icon).
	/// </summary>
	public class LettersWindow : Window
	{
		[SerializeField] private LettersWidget lettersWidget;
		[SerializeField] private GameObject lettersContainer;
		[SerializeField] private GameObject timerContainer;
		[SerializeField] private LettersTimer timer;
		[SerializeField] private Image fillImage;
		[SerializeField] private Text headerText;
		[SerializeField] private Text currencyRewardText;
		[SerializeField] private Image itemRewardImage;
		[SerializeField] private Button closeButton;

		private LettersWindowState state;

		public LettersWidget LettersWidget => lettersWidget;
		public LettersTimer Timer => timer;
		public Image FillImage => fillImage;
		public Text HeaderText => headerText;

		public LettersWindowState State
		{
			get => state;
			set
			{
				state = value;
				lettersContainer.SetActive(state == LettersWindowState.LettersContainer);
				timerContainer.SetActive(state == LettersWindowState.Timer);
			}
		}

		public void ShowCurrencyReward(int amount)
		{
			currencyRewardText.text = amount.ToString();
			currencyRewardText.gameObject.SetActive(true);
			itemRewardImage.gameObject.SetActive(false);
		}

		public void ShowItemReward(Sprite icon)
		{
			itemRewardImage.sprite = icon;
			itemRewardImage.gameObject.SetActive(true);
			currencyRewardText.gameObject.SetActive(false);
		}

		/// <summary>
		/// This sets interactable rather than hiding the button, so a disabled close button stays
		/// visible but can't be pressed.
		/// </summary>
		public void EnableCloseButton(bool isEnabled)
		{
			closeButton.interactable = isEnabled;
		}
	}
}
