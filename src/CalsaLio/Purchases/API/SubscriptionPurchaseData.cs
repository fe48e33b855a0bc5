/*
 * Payload record holding a product plus renewed and paid flags.
 */
namespace CalsaLio.Purchases.API
{
    public class SubscriptionPurchaseData
    {
        public IProductInfo productInfo;
        public bool isRenewed;
        public bool isPaid;
    }
}
