/*
 * Runs in the restore chain. For a restored PaidItem product, it only unlocks the mapped
 * customization item, leaving the currently active item as it is. Products of any other IdType are
 * ignored.
 */
using CalsaLio.API;
using CalsaLio.Economy;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Purchases.Commands
{
    public class OnPaidItemRestoredCommand : HCommand
    {
        [Inject] private IProductInfo productInfo;
        [Inject] private IEconomyModel economyModel;
        [Inject] private IPaidItemsModel paidItemsModel;

        public override void Execute()
        {
            if (productInfo.IdType == ProductIdType.PaidItem)
            {
                Debug.Log($"[{nameof(OnPaidItemRestoredCommand)}] PaidItem Purchased, productId:{productInfo.ProductId}");

                // If there is no mapping, an error is logged and the unlock is skipped.
                var customizationId = paidItemsModel.GetCustomizationId(productInfo.ProductId);
                if (customizationId != null)
                {
                    // No activation call here, so restoring purchases never switches the item
                    // currently in use.
                    economyModel.UnlockCustomizationItem(customizationId);
                }
                else
                {
                    Debug.LogError($"[{nameof(OnPaidItemRestoredCommand)}] Failed to find {nameof(CustomizationID)} by {nameof(IProductInfo.ProductId)}={productInfo.ProductId}");
                }
            }
        }
    }
}
