/*
 * Wires the window system into a Strange-style context. The window model, the scene's
 * WindowFactory and the info-window signal are bound cross-context so other contexts can inject
 * them, and two view types get mediators. When the map-bindings signal fires, a fixed list of
 * binding commands runs one after another in the order written. Once that is done, the
 * post-bindings signal runs InitWindowModelCommand.
 */
using CalsaLio.Analytics.Commands;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.AsyncLoader.Commands;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Feedback.ContextBinding;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Leaderboards;
using CalsaLio.Settings.ContextBinding;
using CalsaLio.Purchases.Commands;
using CalsaLio.Quit;
using CalsaLio.RemoveAds;
using CalsaLio.Rate.ContextBinding;
using CalsaLio.Result.ContextBinding;
using CalsaLio.Windows.API;
using CalsaLio.Windows.Audio;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using CalsaLio.Profile.Avatars;
using UnityEngine;

namespace CalsaLio.Windows.Context
{
    public class WindowContext : HContext
    {
        public WindowContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            Debug.Log("[WindowContext] mapBindings()");
            
            injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton().CrossContext();
            // The factory is bound to whichever WindowFactory instance is in the scene when
            // bindings are mapped, so it must already be loaded at that point rather than created
            // later.
            injectionBinder.Bind<WindowFactory>().ToValue(Object.FindObjectOfType<WindowFactory>()).CrossContext();
            injectionBinder.Bind<ShowInfoWindowSignal>().ToSingleton().CrossContext();
            
            mediationBinder.BindView<WindowSound>().ToMediator<WindowSoundMediator>();
            // A close button gets two mediators: one for its own behaviour and one for the shared
            // button sound.
            mediationBinder.BindView<CloseWindowButton>().ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindAsyncLoaderCommand>()
                .To<BindCurrencyBonusWindowCommand>()
                .To<BindFittingForBannerCommand>()
                .To<BindSettingsWindowCommand>()
                .To<BindLeaderboardsWindowCommand>()
                .To<BindAvatarsWindowCommand>()
                .To<BindCustomizationWindowCommand>()
                .To<BindQuitWindowCommand>()
                .To<BindRestorePurchasesButtonCommand>()
                .To<BindRemoveAdsWindowButtonCommand>()
                .To<BindRemoveAdsWindowCommand>()
                .To<BindResultWindowCommand>()
                .To<BindLettersWindowCommand>()
                .To<BindRaterWindowCommand>()
                .To<BindFeedbackWindowCommand>()
                .To<BindChallengesWindowCommand>()
                .To<BindChallengePopupCommand>()
                .To<BindWindowsAnalyticsCommand>()
                .To<BindPrivacyAnalyticsCommand>()
                .To<BindRemoveAdsWindowAnalyticsMediator>()
                .InSequence();
			
            // Bound to the post-bindings signal, so model initialisation comes only after the
            // map-bindings sequence above.
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<InitWindowModelCommand>()
                .InSequence();
            
            commandBinder.Bind<ShowInfoWindowSignal>()
                .To<ShowCustomInfoWindowCommand>();
        }
    }
}
