namespace CalsaLio.Purchases.API
{
    /// <summary>
    /// Same member names as Unity IAP's ProductType, which allows converting by name.
    /// </summary>
    public enum IAPProductType
    {
        /// <summary>
        /// A purchase which is consumed in the app and cannot be restored.
        /// </summary>
        Consumable,

        /// <summary>
        /// A purchase which is not consumable and can be restored, such as the removal of ads.
        /// </summary>
        NonConsumable,

        /// <summary>
        /// A subscription.
        /// </summary>
        Subscription
    }
}
