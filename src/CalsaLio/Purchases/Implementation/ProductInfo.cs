/*
 * Serializable store product record whose public fields are filled by serialization and read
 * through the IProductInfo properties.
 */
using System;
using CalsaLio.Purchases.API;

namespace CalsaLio.Purchases.Implementation
{
    /// <summary>
    /// One configured store product; it is registered in the store under its ShopId.
    /// </summary>
    [Serializable]
    public class ProductInfo : IProductInfo
    {
        public IAPProductType type;
        public ProductIdType idType;
        public string productId;
        public string shopId;
        public int priceCents;
        /// <summary>
        /// Created up front so the two subscription period properties can be read for any product.
        /// </summary>
        public SubscriptionSpecificInfo subscription = new SubscriptionSpecificInfo();

        public IAPProductType Type => type;
        public ProductIdType IdType => idType;
        public string ProductId => productId;
        public string ShopId => shopId;
        public int PriceCents => priceCents;
        /// <summary>
        /// Divides by 100.0 so the result keeps the cents: 1999 gives 19.99.
        /// </summary>
        public double PriceDollars => priceCents / 100.0;
        public int SubscriptionTrialPeriod => subscription.TrialPeriodInDays;
        public int SubscriptionPeriod => subscription.PeriodInDays;

        public bool IsRestorable()
        {
            // Every type other than Consumable counts as restorable.
            return type != IAPProductType.Consumable;
        }

        public override string ToString()
        {
            return $"{productId} ({idType}, {type})";
        }
    }
}
