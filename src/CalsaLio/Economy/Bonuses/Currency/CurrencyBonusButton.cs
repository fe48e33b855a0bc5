using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Economy.Bonuses.Currency
{
	/// <summary>
	/// Result-window button that collects the currency bonus; shows the amount it gives.
	/// </summary>
	public class CurrencyBonusButton : HButton
	{
		[SerializeField] private TMP_Text amountText;

		public event UnityAction<int> OnCurrencyShow;

		public void ShowCurrency(int amount)
		{
			amountText.text = "+" + amount;
			Show();
			OnCurrencyShow.Dispatch(amount);
		}
	}
}
