/*
 * Classifies a product ID as custom, remove-ads or paid item.
 */
namespace CalsaLio.Purchases.API
{
    public enum ProductIdType
    {
        Custom,
        RemoveAds,
        PaidItem
    }
}
