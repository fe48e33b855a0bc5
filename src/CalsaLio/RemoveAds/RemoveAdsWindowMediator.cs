/*
 * Closes the remove-ads window when a purchase of the remove-ads product succeeds, is cancelled or
 * fails. It listens to all three purchase signals while registered, and results for other products
 * leave the window open.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.RemoveAds
{
	public class RemoveAdsWindowMediator : HMediator<Window>
	{
		[Inject]
		private OnPurchaseSuccessSignal onPurchaseSuccessSignal;

		[Inject]
		private OnPurchaseFailureSignal onPurchaseFailureSignal;

		[Inject]
		private OnPurchaseCancelSignal onPurchaseCancelSignal;

		[Inject]
		private IWindowModel windowModel;

		public override void OnRegister()
		{
			onPurchaseSuccessSignal.AddListener(TryCloseWindow);
			onPurchaseCancelSignal.AddListener(TryCloseWindow);
			onPurchaseFailureSignal.AddListener(OnPurchaseFailure);
		}

		public override void OnRemove()
		{
			onPurchaseSuccessSignal.RemoveListener(TryCloseWindow);
			onPurchaseCancelSignal.RemoveListener(TryCloseWindow);
			onPurchaseFailureSignal.RemoveListener(OnPurchaseFailure);
		}

		private void TryCloseWindow(IProductInfo obj)
		{
			// Purchase signals for any other product are ignored.
			if (obj.IdType != ProductIdType.RemoveAds) { return; }
			windowModel.Hide(View);
		}

		/// <summary>
		/// A failure closes the window the same way as success; the failure type is not used.
		/// </summary>
		private void OnPurchaseFailure(IProductInfo obj, PurchaseFailureType purchaseFailureType)
		{
			TryCloseWindow(obj);
		}
	}
}
