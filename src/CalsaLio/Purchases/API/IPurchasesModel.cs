using System;

namespace CalsaLio.Purchases.API
{
    /// <summary>
    /// The store: products by type or id, prices, restore and subscription state.
    /// </summary>
    public interface IPurchasesModel
    {
        void Init();
        void BuyProduct(ProductIdType productIdType);
        void BuyProduct(string productId);
        bool IsProductAvailable(ProductIdType productIdType);
        bool IsProductAvailable(string productId);
        /// <summary>
        /// isoFormat gives the currency code and the amount ("EUR 20"); empty for an unknown product.
        /// </summary>
        string GetLocalizedPrice(string productId, bool isoFormat);
        void RestorePurchases();
        SubscriptionStatus GetSubscriptionStatus(string subscriptionId);
        bool IsSubscriptionInTrialMode(string subscriptionId);
        DateTime GetSubscriptionExpirationDate(string subscriptionId);
        int GetSubscriptionTrialPeriod(string subscriptionId);
        int GetSubscriptionPeriod(string subscriptionId);
    }
}
