/*
 * Sets up the gameplay UI context's dependency bindings. Views are mapped to mediators here, and
 * each button gets both its behaviour mediator and a shared sound mediator. Further binding work
 * is split into commands that run one after another when the map-bindings signal fires. A separate
 * group of initialisation commands is bound to the post-bindings signal.
 */
using CalsaLio.Analytics.Commands;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Content;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.GameplayUI.Content.CrossPromo.ContextBinding;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.GameplayUI.TopBar.Score;
using CalsaLio.Onboarding.ContextBinding;
using CalsaLio.Rate.ContextBinding;
using CalsaLio.Strange;
using CalsaLio.UI;
using UnityEngine;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI
{
    public class GameplayUIContext : HContext
    {
        public GameplayUIContext(MonoBehaviour view) : base(view) { }

        protected override void mapBindings()
        {
            Debug.Log("[GameplayUIContext] mapBindings()");

            //Map Views To Mediators
            mediationBinder.BindView<UIColor>().ToMediator<UIColorMediator>();
            mediationBinder.BindView<UISprite>().ToMediator<UISpriteMediator>();
            // GameplayUIButtonVisibility derives from GameplayUIVisibility, so both view types use
            // the same visibility mediator.
            mediationBinder.BindView<GameplayUIVisibility>().ToMediator<GameplayUIVisibilityMediator>();
            mediationBinder.BindView<GameplayUIButtonVisibility>().ToMediator<GameplayUIVisibilityMediator>();
            
            // Chaining a second ToMediator attaches the click-sound mediator alongside the
            // button's behaviour mediator.
            mediationBinder.BindView<ContinueButton>().ToMediator<ContinueButtonMediator>().ToMediator<Strange.Audio.HButtonSoundMediator>();
            mediationBinder.BindView<QuitButton>().ToMediator<QuitButtonMediator>().ToMediator<Strange.Audio.HButtonSoundMediator>();
            mediationBinder.BindView<RestartButton>().ToMediator<RestartButtonMediator>().ToMediator<Strange.Audio.HButtonSoundMediator>();
            mediationBinder.BindView<ResumeButton>().ToMediator<ResumeButtonMediator>().ToMediator<Strange.Audio.HButtonSoundMediator>();
            mediationBinder.BindView<SkipContinueButton>().ToMediator<SkipContinueButtonMediator>().ToMediator<Strange.Audio.HButtonSoundMediator>();

            // InSequence makes these commands run in the listed order, one after another.
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindBottomBarCommand>()
                .To<BindScoreViewsCommand>()
                .To<BindCurrencyViewsCommand>()
                .To<BindRaterCommand>()
                .To<BindCrossPromo>()
                .To<BindCrossPromoAnalytics>()
                .To<BindFittingForBannerCommand>()
                .To<BindLettersUICommand>()
                .To<BindTopBarCommand>()
                .To<BindChallengesUICommand>()
                .To<BindOnboardingNotificationsViewCommand>()
                .To<BindGameplayUIAnalyticsCommand>()
            .InSequence();
            // The cross-promo initialisation is bound to this separate signal, not run with the
            // BindCrossPromo command above.
            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<InitGameStateAnalyticsCommand>()
                .To<InitContinueAnalyticsCommand>()
                .To<InitCrossPromo>()
            .InSequence();
        }
    }
}
