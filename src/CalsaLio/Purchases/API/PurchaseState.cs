namespace CalsaLio.Purchases.API
{
    /// <summary>
    /// NotEnabled describes the whole IAP system, not a single product. Members map to ints 0 to 3
    /// in this order.
    /// </summary>
    public enum PurchaseState
    {
        /// <summary>
        /// The product is available for purchase.
        /// </summary>
        AvailableToPurchase, 

        /// <summary>
        /// The product is not yet available for purchase
        /// </summary>
        NotAvailableToPurchase, 

        /// <summary>
        /// The IAP system is not available or not yet enabled.
        /// </summary>
        NotEnabled, 

        /// <summary>
        /// The product has been purchased.
        /// </summary>
        Purchased
    }
}
