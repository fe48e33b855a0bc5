/*
 * No-op IPurchasesModel: every call does nothing, no product is ever available and no purchase
 * ever counts as restored, so callers run without any store.
 */
using CalsaLio.Purchases.API;
using JetBrains.Annotations;

namespace CalsaLio.Purchases.Implementation
{
    [UsedImplicitly]
    public class NullPurchasesModel : IPurchasesModel
    {
        public bool IsPurchaseRestored => false;
     
        public void Init()
        {
        }

        public void BuyProduct(ProductIdType productIdType, string productId = "")
        {
        }

        public void RestorePurchases()
        {
        }

        public bool IsProductAvailable(ProductIdType productIdType, string productId = "")
        {
            return false;
        }
        
    }
}
