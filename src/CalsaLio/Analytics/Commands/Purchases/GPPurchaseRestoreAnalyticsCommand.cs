/*
 * Passes the injected restored product to the purchases analytics model, which decides what gets
 * logged for the Google Play restore.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands.Purchases
{
    public class GPPurchaseRestoreAnalyticsCommand : HCommand
    {
        [Inject] private IProductInfo productInfo;
        [Inject] private PurchasesAnalyticsModel analyticsModel;
        
        public override void Execute()
        {
            analyticsModel.OnGPPurchaseRestored(productInfo);
        }
    }
}
