/*
 * Registers the economy's models and signals with the injection binder, each as one shared
 * instance visible across contexts. Models are bound from interface to implementation and signals
 * to themselves, so every injection of one of these types gets the same object.
 */
namespace CalsaLio.Economy.ContextBinding
{
    using AdItems;
    using AdItems.API;
    using AdItems.Signals;
    using BlockedItems;
    using BlockedItems.Api;
    using Bonuses;
    using Bonuses.Api;
    using Bonuses.Currency;
    using Bonuses.RetentionBonus;
    using Currency;
    using Customization;
    using Strange;

    /// <summary>
    /// Binds the economy, blocked-item, bonus and ad-item models with their signals as
    /// cross-context singletons.
    /// </summary>
    public class BindEconomyCommand : HBindCommand
    {
        /// <summary>
        /// Runs before anything injects these types. InitEconomyCommand then calls Init on the
        /// economy, retention bonus and currency bonus models, in that order.
        /// </summary>
        public override void Execute()
        {
            // models
            injectionBinder.Bind<IEconomyModel>().To<EconomyModel>().ToSingleton().CrossContext();
            // BlockedItemsModel is what CustomizationItemMediator queries to show an item as
            // Blocked.
            injectionBinder.Bind<IBlockedItemsModel>().To<BlockedItemsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IBonusesModel>().To<BonusesModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IRetentionBonusModel>().To<RetentionBonusModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ICurrencyBonusModel>().To<CurrencyBonusModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IAdItemsModel>().To<AdItemsModel>().ToSingleton().CrossContext();

            // signals (CollectCurrencyBonusSignal and RetentionBonusCollectedSignal are bound by CoreContext)
            injectionBinder.Bind<OnSoftCurrencySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCustomizationUnlockedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCustomizationActivatedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCustomizationUnlockFailedSignal>().ToSingleton().CrossContext();
            // These signals are cross-context singletons, so a listener added in one context hears
            // dispatches from any other.
            injectionBinder.Bind<RetentionBonusTimerUpdateSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RetentionBonusChangedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCurrencyBonusStatusSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdItemVideoStartedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdItemVideoCompletedSignal>().ToSingleton().CrossContext();
        }
    }
}
