/*
 * On refund, asks the economy model to take back the item only when the product is a
 * non-consumable PaidItem. Consumables and other IdTypes are logged and left alone. The whole
 * product info is passed, so the economy model does the item lookup itself.
 */
using CalsaLio.Economy;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Purchases.Commands
{
    public class RefundPaidItemCommand : HCommand
    {
        [Inject] private IProductInfo productInfo;
        [Inject] private IEconomyModel economyModel;

        public override void Execute()
        {
            Debug.Log($"[{nameof(RefundPaidItemCommand)}] Refund Paint command execute: {productInfo}");
            if (productInfo.Type == IAPProductType.NonConsumable && productInfo.IdType == ProductIdType.PaidItem)
            {
                economyModel.TryRefundItem(productInfo);
            }
        }
    }
}
