/*
 * Passes the injected subscription purchase data, rather than plain product info, to the purchases
 * analytics model when a subscription is successfully bought.
 */
namespace CalsaLio.Analytics.Commands.Purchases {
    using CalsaLio.Analytics.Models;
    using CalsaLio.Purchases.API;
    using CalsaLio.Strange;

    /// <summary>
    /// Выполняет логирование события успешного приобретения подписки.
    /// </summary>
    public class SubscriptionSuccessAnalyticsCommand : HCommand {
        [Inject] SubscriptionPurchaseData purchaseData;
        [Inject] PurchasesAnalyticsModel analyticsModel;

        public override void Execute() {
            analyticsModel.OnSubscriptionSuccess(purchaseData);
        }
    }
}
