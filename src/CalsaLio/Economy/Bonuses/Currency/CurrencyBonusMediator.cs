using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
	/// <summary>
	/// Shows the button with the bonus amount while the bonus can be collected; a click collects
	/// it.
	/// </summary>
	public class CurrencyBonusMediator : HButtonMediator<CurrencyBonusButton>
	{
		[Inject] private ICurrencyBonusModel currencyBonus;

		public override void OnRegister()
		{
			base.OnRegister();
			currencyBonus.OnStatusChanged.AddListener(OnStatusChanged);
			currencyBonus.OnCollect.AddListener(OnCollect);
			OnStatusChanged(currencyBonus.IsReady);
		}

		public override void OnRemove()
		{
			base.OnRemove();
			currencyBonus.OnStatusChanged.RemoveListener(OnStatusChanged);
			currencyBonus.OnCollect.RemoveListener(OnCollect);
		}

		private void OnStatusChanged(bool isReady)
		{
			if (isReady)
				View.ShowCurrency(currencyBonus.AmountToCollect);
			else
				View.Hide(false);
		}

		private void OnCollect(int amount) => View.Hide(false);

		protected override void OnClick() => currencyBonus.Collect();
	}
}
