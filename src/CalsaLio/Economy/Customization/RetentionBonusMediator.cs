/*
 * Keeps the retention gift button in step with the bonus model: it follows gift changes and timer
 * ticks from registration until removal, and enables the button only once the wait reaches zero or
 * below.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
	/// <summary>
	/// Shows the current retention gift and its wait; a click collects it once it is ready. Hidden
	/// while no gift is left.
	/// </summary>
	public class RetentionBonusMediator : HButtonMediator<RetentionBonusButton>
	{
		[Inject] private IRetentionBonusModel retentionBonus;
		[Inject] private IEconomyModel economy;

		public override void OnRegister()
		{
			base.OnRegister();
			retentionBonus.OnChangeBonus.AddListener(OnChangeBonus);
			retentionBonus.OnTimerUpdate.AddListener(OnTimerUpdate);
			// The listeners only catch later changes, so the current gift is shown by hand here.
			OnChangeBonus(retentionBonus.GetBonusData());
		}

		public override void OnRemove()
		{
			base.OnRemove();
			retentionBonus.OnChangeBonus.RemoveListener(OnChangeBonus);
			retentionBonus.OnTimerUpdate.RemoveListener(OnTimerUpdate);
		}

		private void OnChangeBonus(IBonusData data)
		{
			if (data == null)
			{
				View.Hide(false);
				return;
			}
			View.SetIcon(data.GetIcon(economy));
			// Uses the model's current wait, so a new gift shows its state at once instead of on
			// the next tick.
			OnTimerUpdate(retentionBonus.SecondsToCollect);
		}

		private void OnTimerUpdate(int seconds)
		{
			View.SetSecondsLeft(seconds);
			if (seconds > 0)
				View.DisableButton();
			else
				View.EnableButton();
		}

		protected override void OnClick() => retentionBonus.CollectItem();
	}
}
