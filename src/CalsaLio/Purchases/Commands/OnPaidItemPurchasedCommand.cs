/*
 * Runs in the purchase success chain. For a PaidItem product, it looks up the mapped customization
 * item, unlocks it and tries to make it the active one. Products of any other IdType pass through
 * untouched.
 */
using CalsaLio.API;
using CalsaLio.Economy;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Purchases.Commands
{
    public class OnPaidItemPurchasedCommand : HCommand
    {
        [Inject] private IProductInfo productInfo;
        [Inject] private IEconomyModel economyModel;
        [Inject] private IPaidItemsModel paidItemsModel;

        public override void Execute()
        {
            if (productInfo.IdType == ProductIdType.PaidItem)
            {
                Debug.Log($"[{nameof(OnPaidItemPurchasedCommand)}] PaidItem Purchased, productId:{productInfo.ProductId}");

                // A null id means the product has no customization mapping. That case is logged as
                // an error and nothing is unlocked.
                var customizationId = paidItemsModel.GetCustomizationId(productInfo.ProductId);
                if (customizationId != null)
                {
                    economyModel.UnlockCustomizationItem(customizationId);
                    // Unlocking comes before activation, and the result of the Try call is not
                    // checked, so a failed activation still leaves the item owned.
                    economyModel.TrySetActiveCustomizationItem(customizationId);
                }
                else
                {
                    Debug.LogError($"[{nameof(OnPaidItemPurchasedCommand)}] Failed to find {nameof(CustomizationID)} by {nameof(IProductInfo.ProductId)}={productInfo.ProductId}");
                }
            }
        }
    }
}
