/*
 * Detects refunds by comparing the receipts passed in now with the ones stored in player prefs on
 * the previous call. Each stored receipt that is missing from the new set is checked with Unity
 * IAP's CrossPlatformValidator. For each product it contains that matches a non-consumable config
 * entry by shop id, OnProductRefund is raised. The new receipts then replace the stored ones, so
 * each call compares against the previous one.
 */
using System;
using System.Linq;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing.Security;

namespace CalsaLio.Purchases.Services
{
    public class RefundService
    {
        private const string SERVICE_NAME = "[RefundService]";

        public event UnityAction<ProductInfo> OnProductRefund;

        private readonly ProductsConfig productsConfig;

        /// <summary>
        /// Built with ';' as its separator.
        /// </summary>
        private readonly StringArrayPP oldReceipts = new StringArrayPP("CalsaLio.oldReceipts", ';');

        public RefundService(ProductsConfig productsConfig)
        {
            this.productsConfig = productsConfig;
        }

        public void ProcessReceipts(String[] newReceipts)
        {
            Debug.LogFormat("[RefundService] Process receipts");
            // On the first call nothing is stored yet, so no refund check runs and the receipts
            // are only saved.
            if(oldReceipts.Value != null && oldReceipts.Value.Length > 0)
            {
                ValidateRefundReceipts(newReceipts);
            }
            // This is skipped if validation throws, so the stored receipts stay as they were.
            oldReceipts.Value = newReceipts;
        }

        private void ValidateRefundReceipts(String[] newReceipts)
        {
            Debug.LogFormat("[RefundService] Validate Receipts");
            var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
            foreach(var oldReceipt in oldReceipts.Value)
            {
                // For example, stored {A, B} and new {B} means only A is validated.
                if(!newReceipts.Contains(oldReceipt))
                {
                    ValidateReceipt(validator, oldReceipt);
                }
            }
        }

        private void ValidateReceipt(CrossPlatformValidator validator, String receipt)
        {
            try
            {
                var result = validator.Validate(receipt);
                foreach(IPurchaseReceipt productReceipt in result)
                {
                    var productInfo = FindNonConsumableProductInfo(productReceipt.productID);
                    if(productInfo != null)
                    {
                        OnProductRefund.Dispatch(productInfo);
                    }
                }
            }
            catch(IAPSecurityException ex)
            {
                Debug.LogWarningFormat("{0} IAP Security error {1}", SERVICE_NAME, ex);
                // Rethrowing stops the loop, so later missing receipts go unchecked on this call.
                throw;
            }
        }
        
        private ProductInfo FindNonConsumableProductInfo(String receiptProductID) {
            // List.Find returns null when nothing matches, and consumables are excluded.
            return productsConfig.products.Find(x => x.ShopId == receiptProductID && x.Type != API.IAPProductType.Consumable);
        }
    }
}
