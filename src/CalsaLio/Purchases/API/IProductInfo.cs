using System;

namespace CalsaLio.Purchases.API
{
    /// <summary>
    /// Represents the definition of a product for purchase.
    /// </summary>
    public interface IProductInfo
    {
        /// <summary>
        /// Prices come both as whole cents and as dollars: 199 cents matches 1.99 dollars.
        /// </summary>
        IAPProductType Type { get; }
        
        /// <summary>
        /// Says which kind of product this is: custom, remove-ads or paid item.
        /// </summary>
        ProductIdType IdType { get; }
        
        /// <summary>
        /// An identifier for the product, unique to your game/inventory.
        /// This Id must be available in the app's Google Play / iOS purchase API.
        /// </summary>
        /// <value>The identifier.</value>.
        string ProductId { get; }

        /// <summary>
        /// Gets a value indicating which shop identifier to use
        /// </summary>
        /// <value>The shop identifier.</value>
        string ShopId { get; }
        
        /// <summary>
        /// Price of the item in cent
        /// </summary>
        int PriceCents { get; }

        /// <summary>
        /// Price of the item in dollars
        /// </summary>
        double PriceDollars { get; }
        
        /// <summary>
        /// Determines if product can be restored
        /// </summary>
        /// <returns></returns>
        bool IsRestorable();
        
        /// <summary>
        /// Subscription's trial period
        /// </summary>
        int SubscriptionTrialPeriod { get; }
        
        /// <summary>
        /// Subscription's period
        /// </summary>
        int SubscriptionPeriod { get; }
    }
}
