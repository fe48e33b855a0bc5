/*
 * Drives one customization item button. It derives the button's state and label from the economy,
 * blocked, bonus, paid and ad item models, and derives them again on each unlock, activation,
 * balance change or ad item change. A click acts on the last derived state, which OnRegister sets
 * by calling Refresh before any click can happen.
 */
using CalsaLio.API;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.API;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
	/// <summary>
	/// Keeps the item's state current and acts on a click by state: equip (buying a coin item
	/// first), watch an ad, or buy it in the store. Blocked and bonus items do nothing.
	/// </summary>
	public class CustomizationItemMediator : HButtonMediator<CustomizationItemButton>
	{
		[Inject] private IEconomyModel economy;
		[Inject] private IBlockedItemsModel blockedItems;
		[Inject] private IBonusesModel bonuses;
		[Inject] private IPaidItemsModel paidItems;
		[Inject] private IAdItemsModel adItems;
		[Inject] private IPurchasesModel purchases;

		public override void OnRegister()
		{
			base.OnRegister();
			// Any item's unlock or activation refreshes every button, because activating one item
			// changes which item in its category is selected. The id passed in is ignored.
			economy.OnCustomizationUnlocked.AddListener(OnItemChanged);
			economy.OnCustomizationActivated.AddListener(OnItemChanged);
			economy.OnSoftCurrency.AddListener(OnSoftCurrency);
			adItems.OnChanged += OnItemChanged;
			Refresh();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			economy.OnCustomizationUnlocked.RemoveListener(OnItemChanged);
			economy.OnCustomizationActivated.RemoveListener(OnItemChanged);
			economy.OnSoftCurrency.RemoveListener(OnSoftCurrency);
			// Unsubscribing mirrors OnRegister, so a removed button no longer refreshes.
			adItems.OnChanged -= OnItemChanged;
		}

		private void OnItemChanged(CustomizationID id) => Refresh();

		private void OnSoftCurrency(SoftCurrencyUpdateData data) => Refresh();

		/// <summary>
		/// The checks run in priority order, so an unlocked item shows Owned or Selected even if it
		/// is also blocked, a bonus, a paid item or an ad item. Only the final fallback reads the
		/// catalogue price.
		/// </summary>
		private void Refresh()
		{
			var id = View.Id;
			if (economy.IsCustomizationItemUnlocked(id))
			{
				bool isSelected = economy.GetActiveCustomizationItemID(id.categoryID) == id.itemID;
				View.SetState(isSelected ? CustomizationButtonState.Selected : CustomizationButtonState.Owned, string.Empty);
			}
			else if (blockedItems.IsItemBlocked(id))
				View.SetState(CustomizationButtonState.Blocked, string.Empty);
			else if (bonuses.IsRetentionBonus(id))
				View.SetState(CustomizationButtonState.RetentionBonus, string.Empty);
			else if (bonuses.IsLetterQuestBonus(id))
				View.SetState(CustomizationButtonState.LetterQuest, string.Empty);
			else if (paidItems.IsPaidItem(id))
				View.SetState(CustomizationButtonState.ToBuyForRealCurrency, purchases.GetLocalizedPrice(paidItems.GetProductId(id), false));
			else if (adItems.IsAdItem(id))
				View.SetState(CustomizationButtonState.Ad, adItems.GetWatchedAdsCount(id) + "/" + adItems.GetAdsToWatchCount(id));
			else
				View.SetState(CustomizationButtonState.ToBuyForSoftCurrency, economy.GetCustomizationItem(id).price.ToString());
		}

		protected override void OnClick()
		{
			// Selected has no case, so clicking the item already equipped does nothing.
			switch (View.State)
			{
				case CustomizationButtonState.Owned:
				case CustomizationButtonState.ToBuyForSoftCurrency:
					economy.TrySetActiveCustomizationItem(View.Id);
					break;
				case CustomizationButtonState.ToBuyForRealCurrency:
					purchases.BuyProduct(paidItems.GetProductId(View.Id));
					break;
				case CustomizationButtonState.Ad:
					adItems.UnlockItem(View.Id);
					break;
			}
		}
	}
}
