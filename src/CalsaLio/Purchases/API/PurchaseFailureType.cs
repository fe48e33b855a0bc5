namespace CalsaLio.Purchases.API
{
    /// <summary>
    /// Store-neutral reason of a failed purchase.
    /// </summary>
    public enum PurchaseFailureType
    {
        Unknown,
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction
    }
}
