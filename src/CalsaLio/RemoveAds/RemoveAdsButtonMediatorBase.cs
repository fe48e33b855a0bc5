/*
 * Drives a remove-ads purchase button from three sources. The first is a polling coroutine started
 * in OnRegister. The second is the ads-enabled change event. The third is the purchase-restore
 * signal. Each refresh sets button colours, visibility and enabled state and returns a
 * PurchaseState. A click starts a purchase only when that state is AvailableToPurchase. OnRemove
 * detaches both listeners and stops polling that is still running.
 */
using System.Collections;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Configs;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.RemoveAds
{
	public abstract class RemoveAdsButtonMediatorBase<T> : HButtonMediator<T> where T : HButton
	{
		/// <summary>
		/// Real-time seconds between availability checks while the product cannot yet be bought.
		/// </summary>
		private const float REFRESHING_DELAY = 5.0f;

		[Inject]
		protected IPurchasesModel purchasesModel;

		[Inject]
		protected IAdsEnabledModel adsModel;
		[Inject]
		protected IConfigService config;
		
		[Inject]
		protected OnPurchaseRestoreSignal OnPurchaseRestore;
		
		private Coroutine refreshingStateCoroutine;
		/// <summary>
		/// Clicks do nothing until a refresh reports the product available.
		/// </summary>
		private PurchaseState purchaseState = PurchaseState.NotAvailableToPurchase;
		private RemoveAdsConfig removeAdsConfigCache;

		/// <summary>
		/// Loads RemoveAdsConfig on first read and reuses the same instance after that.
		/// </summary>
		protected RemoveAdsConfig removeAdsConfig
		{
			get
			{
				if (removeAdsConfigCache == null) {removeAdsConfigCache = config.GetConfig<RemoveAdsConfig>();}
				return removeAdsConfigCache;
			}
		}

		public override void OnRegister()
		{
			base.OnRegister();
			refreshingStateCoroutine = CoroutineManager.StartCoroutine(RefreshStateCoroutine());
			adsModel.AdsStatusChangedEvent += OnAdsStatusChanged;
			OnPurchaseRestore.AddListener(OnProductProcceded);
		}

		public override void OnRemove()
		{
			base.OnRemove();
			adsModel.AdsStatusChangedEvent -= OnAdsStatusChanged;
			OnPurchaseRestore.RemoveListener(OnProductProcceded);
			// The coroutine nulls its own handle when it finishes, so it is only stopped here
			// while still polling.
			if (refreshingStateCoroutine != null) {CoroutineManager.StopCoroutine(refreshingStateCoroutine);}
		}

		protected override void OnClick()
		{
			// Purchased, NotEnabled and NotAvailableToPurchase all ignore the click.
			if (purchaseState == PurchaseState.AvailableToPurchase) { purchasesModel.BuyProduct(ProductIdType.RemoveAds); }
		}

		private IEnumerator RefreshStateCoroutine()
		{
			purchaseState = RefreshState();
			// Example: if the store is still loading, each pass waits 5 seconds and checks again.
			// The first check that returns any other state ends the loop.
			while (purchaseState == PurchaseState.NotAvailableToPurchase)
			{
				purchaseState = RefreshState();
				yield return new WaitForSecondsRealtime(REFRESHING_DELAY);
			}

			refreshingStateCoroutine = null;
		}

		private PurchaseState RefreshState()
		{
			// The order of checks decides the state. Ads already off wins first, then the config
			// switch, then store availability.
			if (!adsModel.AreAdsEnabled)
			{
				SetStatusToPurchased();
				return PurchaseState.Purchased;
			}

			// Normal colours are applied before the remaining checks, so the later states start
			// from them.
			ColorBlock buttonColors = removeAdsConfig.ButtonColors.NormalStateColors;
			View.SetButtonColors(buttonColors);

			if (!removeAdsConfig.IsButtonEnabled)
			{
				Hide();
				return PurchaseState.NotEnabled;
			}

			if (!purchasesModel.IsProductAvailable(ProductIdType.RemoveAds))
			{
				SetStatusToNotAvailable();
				return PurchaseState.NotAvailableToPurchase;
			}

			SetStatusToAvailable();
			return PurchaseState.AvailableToPurchase;
		}

		private void OnProductProcceded(IProductInfo productInfo)
		{
			TrySetStatusOnPurchase(productInfo);
		}

		private void TrySetStatusOnPurchase(IProductInfo productInfo)
		{
			// Only the remove-ads product changes the button here; purchaseState itself is not
			// updated by a restore.
			if (IsRemoveAdsProduct(productInfo)) { SetStatusToPurchased(); }
		}

		private void OnAdsStatusChanged(bool adsStatus)
		{
			purchaseState = RefreshState();
		}

		protected virtual void SetStatusToPurchased()
		{
			ColorBlock buttonColors = removeAdsConfig.ButtonColors.PurchasedStateColors;
			View.SetButtonColors(buttonColors);
			View.DisableButton();
		}

		protected virtual void SetStatusToAvailable()
		{
			View.EnableButton();
		}

		protected virtual void SetStatusToNotAvailable()
		{
			View.DisableButton();
		}

		private bool IsRemoveAdsProduct(IProductInfo productInfo)
		{
			// A null product info counts as not the remove-ads product.
			return productInfo != null && productInfo.IdType.Equals(ProductIdType.RemoveAds);
		}

		protected override void Hide()
		{
			View.Hide(false);
		}
	}
}
