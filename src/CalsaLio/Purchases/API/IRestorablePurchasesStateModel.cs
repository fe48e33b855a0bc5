/*
 * Records purchased products and reports whether every restorable purchase has been applied.
 */
namespace CalsaLio.Purchases.API
{
    public interface IRestorablePurchasesStateModel
    {
        void SavePurchase(IProductInfo productInfo);
        bool AreAllRestorablesApplied();
    }
}
