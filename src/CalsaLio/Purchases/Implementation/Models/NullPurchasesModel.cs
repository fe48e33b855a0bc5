/*
 * Implements IPurchasesModel with no effect: every action returns immediately, every availability
 * check is false, and every subscription query gives a neutral value. It never reports itself
 * initialized or restored, and no code in the class raises OnPurchasesInitialized.
 */
using System;
using CalsaLio.Purchases.API;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class NullPurchasesModel : IPurchasesModel
    {
        public event UnityAction OnPurchasesInitialized;

        public bool IsPurchaseRestored => false;

        public bool IsInitialized => false;

        public void Init()
        {
        }

        public void BuyProduct(ProductIdType productIdType)
        {
        }

        public void BuyProduct(string productId)
        {
        }

        public bool IsProductAvailable(ProductIdType productIdType)
        {
            return false;
        }

        public bool IsProductAvailable(string productId)
        {
            return false;
        }

        public string GetLocalizedPrice(ProductIdType productIdType, bool isoFormat)
        {
            // Callers get an empty string rather than null, so price text displays blank.
            return string.Empty;
        }

        public string GetLocalizedPrice(string productId, bool isoFormat)
        {
            return string.Empty;
        }

        public void RestorePurchases()
        {
        }

        public SubscriptionStatus GetSubscriptionStatus(string subscriptionId)
        {
            // Every subscription id reports Unknown status.
            return SubscriptionStatus.Unknown;
        }

        public bool IsSubscriptionInTrialMode(string subscriptionId)
        {
            return false;
        }

        public DateTime GetSubscriptionExpirationDate(string subscriptionId)
        {
            // Returns the current UTC time at each call, so the value changes between calls.
            return DateTime.UtcNow;
        }

        public int GetSubscriptionTrialPeriod(string subscriptionId)
        {
            // Trial and subscription periods are both reported as 0.
            return 0;
        }

        public int GetSubscriptionPeriod(string subscriptionId)
        {
            return 0;
        }
    }
}
