/*
 * Command that receives the purchased product by injection. If the product reports itself as
 * restorable, it is recorded in the restorable-purchases state model. Products that are not
 * restorable are ignored.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Purchases.API.Signals.Android;
using CalsaLio.Purchases.API.Signals.iOS;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class AggregatePurchaseSuccessSignalsCommand : HCommand
    {
        [Inject]
        private IProductInfo productInfo;

        [Inject]
        private IRestorablePurchasesStateModel restorablePurchasesStateModel;

        public override void Execute()
        {
            if (productInfo.IsRestorable())
            {
                restorablePurchasesStateModel.SavePurchase(productInfo);
            }
        }
    }
}
