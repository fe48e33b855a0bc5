namespace CalsaLio.Analytics.Commands.Purchases {
    using CalsaLio.Analytics.Models;
    using CalsaLio.Purchases.API;
    using CalsaLio.Strange;

    /// <summary>
    /// Выполняет логирование факта ошибки при покупке продукта через внутренний магазин.
    /// </summary>
    public class PurchaseFailureAnalyticsCommand : HCommand {
        /// <summary>
        /// Product whose purchase failed; the model receives it together with the failure type.
        /// </summary>
        [Inject] IProductInfo productInfo;
        [Inject] PurchaseFailureType failureType;

        [Inject] PurchasesAnalyticsModel analyticsModel;

        /// <summary>
        /// Hands the product and failure type to the purchases analytics model, which builds the
        /// event.
        /// </summary>
        public override void Execute() {
            analyticsModel.OnPurchaseFailure(productInfo, failureType);
        }
    }
}
