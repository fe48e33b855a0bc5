/*
 * Holds the player's soft currency and customization items and stores both with HPlayerPrefs: the
 * balance as an int, and the unlocked and active items as one JSON save. Init must run before
 * other calls. It loads the configs, then reads the save, then gives each category without an
 * active item its default item. Activating a locked item buys it: CanBuyItem checks the rules, the
 * item is unlocked, and the price is taken off through the SoftCurrency setter, which sends the
 * new amount and the change. A refunded store product is mapped to its customization item through
 * the paid-items config and locked again.
 */
namespace CalsaLio.Economy
{
	using System;
	using System.Linq;
	using API;
	using Config;
	using CalsaLio.API;
	using CalsaLio.Utils.PlayerPrefs;
	using Bonuses.Api;
	using BlockedItems.Api;
	using Strange;
	using JetBrains.Annotations;
	using UnityEngine;
	using PaidItems.API;
	using Customization;
	using Currency;
	using CalsaLio.Purchases.API;

	[UsedImplicitly]
	public class EconomyModel : IEconomyModel
	{
		[Inject] IConfigService config;
		[Inject] IBonusesModel bonusesModel;
		[Inject] IBlockedItemsModel blockedItemsModel;
		[Inject] IPaidItemsModel paidItemsModel;

		/// <summary>
		/// Changing either key makes saves written under the old key unreadable to this class.
		/// </summary>
		private const string SOFT_CURRENCY_KEY = "CalsaLio.Game.SoftCurrency";
		private const string CUSTOMIZATION_ITEMS_SAVE_KEY = "CalsaLio.Game.CustomizationItems";

		private EconomyConfig economyConfig;
		private EconomyAssetsConfig economyAssetsConfig;
		private PaidItemsConfig paidItemsConfig;

		[Inject] public OnSoftCurrencySignal OnSoftCurrency { get; private set; }
		[Inject] public OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; private set; }
		[Inject] public OnCustomizationActivatedSignal OnCustomizationActivated { get; private set; }
		[Inject] public OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; private set; }

		public int SoftCurrency
		{
			// The stored value is read on every access; 0 when nothing has been saved yet.
			get => HPlayerPrefs.GetInt(SOFT_CURRENCY_KEY, 0);
			set
			{
				// The delta is read from storage before the write, e.g. stored 100 and assigned 70
				// gives delta -30; the value is stored as given, with no clamping.
				var delta = value - SoftCurrency;
				HPlayerPrefs.SetInt(SOFT_CURRENCY_KEY, value);
				OnSoftCurrency.Dispatch(new SoftCurrencyUpdateData
				{
					amount = value,
					delta = delta
				});
			}
		}

		/// <summary>
		/// Falls back to the high-res icon when the normal one is missing, and returns null before
		/// Init has loaded the assets config.
		/// </summary>
		public Sprite SoftCurrencyIcon => economyAssetsConfig == null ? null : 
			economyAssetsConfig.softCurrencyIcon != null ? economyAssetsConfig.softCurrencyIcon : economyAssetsConfig.softCurrencyHighResIcon;

		public Sprite SoftCurrencyHighResIcon => economyAssetsConfig == null ? null : 
			economyAssetsConfig.softCurrencyHighResIcon != null ? economyAssetsConfig.softCurrencyHighResIcon : economyAssetsConfig.softCurrencyIcon;

		/// <summary>
		/// Null until Init calls InitializeSave; most members below use it without a check, so they
		/// need Init to have run first.
		/// </summary>
		private CustomizationItemsSave CustomizationSave { get; set; }

		public void Init()
		{
			Debug.Log("[Economy] Initializing...");
			
			// Any of these may come back null; economyConfig and economyAssetsConfig are
			// null-checked where they are read.
			economyConfig = config.GetConfig<EconomyConfig>();
			economyAssetsConfig = config.GetConfig<EconomyAssetsConfig>();
			paidItemsConfig = config.GetConfig<PaidItemsConfig>();
			
			// The save must be loaded first, because TryInitializeDefaultItems reads the active
			// items from it.
			InitializeSave();
			TryInitializeDefaultItems();
		}

		private void InitializeSave()
		{
			if (HPlayerPrefs.HasKey(CUSTOMIZATION_ITEMS_SAVE_KEY))
			{
				var loadedSaveString = HPlayerPrefs.GetString(CUSTOMIZATION_ITEMS_SAVE_KEY, string.Empty);
				CustomizationSave = JsonUtility.FromJson<CustomizationItemsSave>(loadedSaveString);
			}
			else
			{
				CustomizationSave = new CustomizationItemsSave();
			}
		}

		private void TryInitializeDefaultItems()
		{
			if (economyConfig == null)
			{
				return;
			}
			
			var itemCategories = economyConfig.itemCategories;
			foreach (var itemCategory in itemCategories)
			{
				// A category that already has an active item keeps it; only empty categories get
				// the default.
				var activatedItem = GetActiveCustomizationItemID(itemCategory.id);

				if (!string.IsNullOrEmpty(activatedItem))
				{
					continue;
				}
				
				// defaultItemIndex indexes into the category's items, e.g. 0 picks the first. The
				// item is unlocked before it is activated, so activation does not go through
				// TryBuyItem and charge its price.
				var defaultItem = itemCategory.items[itemCategory.defaultItemIndex];
				var defaultItemID = new CustomizationID(itemCategory.id, defaultItem.id);
				UnlockCustomizationItem(defaultItemID);
				TrySetActiveCustomizationItem(defaultItemID);
			}
		}

		public bool HasCustomizationItems()
		{
			return economyConfig != null && economyConfig.itemCategories.Any(q => q.items.Count > 0);
		}

		public bool TrySetActiveCustomizationItem(CustomizationID id)
		{
			// An unlocked item is activated at no cost; a locked item is bought first, and if the
			// purchase fails, nothing is activated.
			if (IsCustomizationItemUnlocked(id) || TryBuyItem(id))
			{
				// The save is written before the signal, so listeners read state that is already
				// persisted.
				CustomizationSave.SetActiveItem(id);
				SaveMyCustomizationItems();
				OnCustomizationActivated.Dispatch(id);
				return true;
			}

			return false;
		}

		public CustomizationItemData GetCustomizationItem(CustomizationID id)
		{
			return economyConfig == null ? null : economyConfig.GetItemData(id);
		}

		public Sprite GetCustomizationIcon(CustomizationID id)
		{
			if (economyAssetsConfig == null)
			{
				return null;
			}
			
			var iconData = economyAssetsConfig.itemsIcons.FirstOrDefault(q => q.id.Equals(id));
			return iconData?.icon;
		}

		public string GetActiveCustomizationItemID(string category)
		{
			var id = CustomizationSave.GetActiveItem(category);
			// Empty string when the category has no active item.
			return id != null ? id.itemID : string.Empty;
		}

		private bool TryBuyItem(CustomizationID id)
		{
			if (CanBuyItem(id))
			{
				// Example: balance 250, price 100 gives a balance of 150 and a currency signal
				// with delta -100.
				UnlockCustomizationItem(id);
				var item = economyConfig.GetItemData(id);
				SoftCurrency -= item.price;
				return true;
			}

			// Listeners hear about every refused purchase, including refusals for blocked or bonus
			// items.
			OnCustomizationUnlockFailed.Dispatch(id);
			return false;
		}

		public bool CanBuyAnyItem()
		{
			// Items already unlocked are skipped; the first locked item that passes CanBuyItem
			// ends the search with true.
			foreach (var category in economyConfig.itemCategories)
			{
				foreach (var item in category.items)
				{
					var customizationID = new CustomizationID(category.id, item.id);
					if (IsCustomizationItemUnlocked(customizationID))
					{
						continue;
					}

					if (CanBuyItem(customizationID))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Checks in order: config loaded, item in config, not blocked, not a bonus item, then
		/// price. E.g. balance 50 allows price 50 or price 0, but refuses price 60.
		/// </summary>
		private bool CanBuyItem(CustomizationID id)
		{
			if (economyConfig == null)
			{
				return false;
			}

			var item = economyConfig.GetItemData(id);

			if (item == null)
			{
				return false;
			}

			if (blockedItemsModel.IsItemBlocked(id))
			{
				return false;
			}

			if (bonusesModel.IsBonusItem(id))
			{
				return false;
			}

			var itemPrice = item.price;

			if (itemPrice == 0 || SoftCurrency >= itemPrice)
			{
				return true;
			}

			return false;
		}

		public void UnlockCustomizationItem(CustomizationID id)
		{
			// Unlocking an item that is already unlocked logs, saves and signals nothing.
			if (!CustomizationSave.HasItemUnlocked(id))
			{
				Debug.LogFormat("[EconomyModel] Unlock customization item - {0}", id.itemID);
				CustomizationSave.SetItemUnlocked(id);
				OnCustomizationUnlocked.Dispatch(id);
				SaveMyCustomizationItems();
			}
		}

		public void TryRefundItem(IProductInfo refundedItem)
		{
			// Refunds for products that have no paid-item entry are ignored.
			var refundedPaidItem = paidItemsConfig.Items.FirstOrDefault(x => x.ProductId == refundedItem.ProductId);
			if (refundedPaidItem != null)
			{
				LockCustomizationItem(refundedPaidItem.CustomizationID);
			}
		}

		public void LockCustomizationItem(CustomizationID id)
		{
			if (CustomizationSave.HasItemUnlocked(id))
			{
				Debug.LogFormat("[EconomyModel] Lock Customization item {0}", id.itemID);
				// A non-null value returned here that differs from the locked item is dispatched
				// as the newly active item.
				var replacingItem = CustomizationSave.SetItemLocked(id);
				SaveMyCustomizationItems();

				if (replacingItem != null && !replacingItem.Equals(id))
				{
					OnCustomizationActivated.Dispatch(replacingItem);
				}
			}
		}

		public bool IsCustomizationItemUnlocked(CustomizationID id)
		{
			return CustomizationSave.HasItemUnlocked(id);
		}

		private void SaveMyCustomizationItems()
		{	
			// The whole save is serialized and overwrites the stored string on each call.
			HPlayerPrefs.SetString(CUSTOMIZATION_ITEMS_SAVE_KEY, JsonUtility.ToJson(CustomizationSave));
		}

		/// <summary>
		/// Only items that pass IsFreeItem are unlocked, so the balance never changes here.
		/// </summary>
		public void UnlockFreeItems()
		{
			var itemCategories = economyConfig.itemCategories;
			foreach (var itemCategory in itemCategories)
			{
				foreach (var item in itemCategory.items)
				{
					var itemID = new CustomizationID(itemCategory.id, item.id);

					if (IsFreeItem(itemID, item))
					{
						UnlockCustomizationItem(itemID);
					}
				}
			}
		}

		private bool IsFreeItem(CustomizationID id, CustomizationItemData item)
		{
			// Free means price 0, not linked to a store product and allowed by CanBuyItem, so
			// blocked and bonus items stay locked.
			return item.price == 0 && !paidItemsModel.IsPaidItem(id) && CanBuyItem(id);
		}
	}
}
