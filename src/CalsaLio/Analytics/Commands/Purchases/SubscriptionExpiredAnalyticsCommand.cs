/*
 * Reports an expired subscription or a late renewal by handing the injected product info, held in
 * productData, straight to the purchases analytics model.
 */
namespace CalsaLio.Analytics.Commands.Purchases {
    using CalsaLio.Analytics.Models;
    using CalsaLio.Purchases.API;
    using CalsaLio.Strange;

    /// <summary>
    /// Выполняет логирование истечения срока подписки или просрочки обновления.
    /// </summary>
    public class SubscriptionExpiredAnalyticsCommand : HCommand {
        [Inject] IProductInfo productData;

        [Inject] PurchasesAnalyticsModel analyticsModel;

        public override void Execute() {
            analyticsModel.OnSubscriptionExpired(productData);
        }
    }
}
