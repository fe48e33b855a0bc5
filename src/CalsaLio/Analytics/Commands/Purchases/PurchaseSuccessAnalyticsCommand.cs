/*
 * Forwards a successful in-store product purchase to the purchases analytics model with the
 * injected product info; the command itself only passes that one value along.
 */
namespace CalsaLio.Analytics.Commands.Purchases {
    using CalsaLio.Analytics.Models;
    using CalsaLio.Purchases.API;
    using CalsaLio.Strange;

    /// <summary>
    /// Выполняет логирование успешного приобретения продукта внутреннего магазина.
    /// </summary>
    public class PurchaseSuccessAnalyticsCommand : HCommand {
        [Inject] PurchasesAnalyticsModel analyticsModel;
        [Inject] IProductInfo productInfo;

        public override void Execute() {
            analyticsModel.OnPurchaseSuccess(productInfo);
        }
    }
}
