/*
 * Creates the MainAnalyticsService singleton at once and binds that same object under three
 * interfaces, then binds the event factory and the per-feature analytics models as cross-context
 * singletons.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Analytics.Services;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Binds the analytics service, the event factory and the analytics models for every context. The
    /// one service instance is also the analytics user id and the clear-data target.
    /// </summary>
    public class BindAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<MainAnalyticsService>().ToSingleton().CrossContext();
            // Getting the instance right after binding it builds it now; binding the interfaces
            // ToValue with it makes every interface resolve to this one object rather than to
            // separate singletons.
            var service = injectionBinder.GetInstance<MainAnalyticsService>();
            injectionBinder.Bind<IAnalyticsService>().ToValue(service).CrossContext();
            injectionBinder.Bind<IAnalyticsUserID>().ToValue(service).CrossContext();
            injectionBinder.Bind<IClearData>().ToValue(service).CrossContext();
            injectionBinder.Bind<AnalyticsEventFactory>().ToSingleton().CrossContext();

            // The models are bound cross-context so views in other contexts inject the same
            // instances as this one.
            injectionBinder.Bind<AdItemsAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<AdsEnabledAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ContinueAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<CustomizationAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameStateAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<HighScoreAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IOSRestoreAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<LaunchAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<LetterQuestAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<PurchasesAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<InputAnalyticsModel>().ToSingleton().CrossContext();
        }
    }
}
