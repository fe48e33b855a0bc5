/*
 * Registers the purchase module's two models and its signals as cross-context singletons in the
 * injection binder, then maps each signal to the commands it triggers in the command binder.
 * Models and signals are bound before any command mapping, so every command mapped here can have
 * them injected. Success and restore share the same tail: hide the loader, aggregate, handle a
 * paid item, handle ad removal. Success handles the paid item with OnPaidItemPurchasedCommand and
 * adds analytics; restore uses OnPaidItemRestoredCommand. Failure, cancel and iOS restore failure
 * also start by hiding the loader shown at purchase or restoration init.
 */
using CalsaLio.Analytics.Commands.Purchases;
using CalsaLio.Ads.API.Models;
using CalsaLio.AsyncLoader;
using CalsaLio.AsyncLoader.Commands;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Purchases.API.Signals.Android;
using CalsaLio.Purchases.API.Signals.iOS;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Models;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.Purchases.Commands
{
    public class BindPurchasesCommand : HBindCommand
    {
        public override void Execute()
        {
            // models
            injectionBinder.Bind<IPurchasesModel>().To<PurchasesModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IRestorablePurchasesStateModel>().To<RestorablePurchasesStateModel>().ToSingleton().CrossContext();

            // signals
            injectionBinder.Bind<OnPurchaseSuccessSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseFailureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseInitSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseCancelSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnGPPurchaseRestoreSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseRestoreSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnRestoreClickAfterRestoreSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnRestoreClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnIOSRestoreCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnIOSRestoreFailureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnIOSPurchaseRestorationInitSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnRefundProductSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchasesModelInitializedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnSubscriptionPurchasedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnSubscriptionExpiredSignal>().ToSingleton().CrossContext();

            // purchases signals
            commandBinder.TryBind<OnPurchaseInitSignal>().To<ShowAsyncLoaderForPurchaseCommand>();
            // Hiding the loader comes first and analytics last. The paid-item and remove-ads
            // commands each check the product IdType, so for a given product at most one of them
            // acts.
            commandBinder.Bind<OnPurchaseSuccessSignal>()
                .To<HideAsyncLoaderCommand>()
                .To<AggregatePurchaseSuccessSignalsCommand>()
                .To<OnPaidItemPurchasedCommand>()
                .To<OnRemoveAdsPurchasedCommand>()
                .To<PurchaseSuccessAnalyticsCommand>()
                .InSequence();

            // subscription signals
            commandBinder.Bind<OnSubscriptionPurchasedSignal>()
                .To<SubscriptionSuccessAnalyticsCommand>();

            commandBinder.Bind<OnSubscriptionExpiredSignal>()
                .To<SubscriptionExpiredAnalyticsCommand>();

            // restore signals
            commandBinder.TryBind<OnIOSPurchaseRestorationInitSignal>().To<ShowAsyncLoaderForPurchaseCommand>();

            commandBinder.Bind<OnGPPurchaseRestoreSignal>()
                .To<GPPurchaseRestoreAnalyticsCommand>()
                .InSequence();

            // Unlike success, restore runs OnPaidItemRestoredCommand, which unlocks the item
            // without making it active, and this chain has no analytics step and no InSequence
            // call.
            commandBinder.TryBind<OnPurchaseRestoreSignal>()
                .To<HideAsyncLoaderCommand>()
                .To<AggregatePurchaseSuccessSignalsCommand>()
                .To<OnPaidItemRestoredCommand>()
                .To<OnRemoveAdsPurchasedCommand>();

            // refund signals
            commandBinder.Bind<OnRefundProductSignal>()
                .To<RefundPaidItemCommand>()
                .To<RefundNoAdsCommand>();

            commandBinder.TryBind<OnPurchaseFailureSignal>()
                .To<HideAsyncLoaderCommand>()
                .To<ShowPurchaseFailureWindowCommand>()
                .To<PurchaseFailureAnalyticsCommand>()
                .InSequence();

            commandBinder.TryBind<OnPurchaseCancelSignal>()
                .To<HideAsyncLoaderCommand>()
                .To<PurchaseCancelAnalyticsCommand>()
                .InSequence();

            // An iOS restore failure only closes the loader; no window or analytics is bound for
            // it.
            commandBinder.TryBind<OnIOSRestoreFailureSignal>()
                .To<HideAsyncLoaderCommand>();
        }
    }
}
