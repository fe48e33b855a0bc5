/*
 * Maps each gameplay UI view type to its analytics mediator through TryBind, so the mediators
 * attach when those views register in the context; nothing else is bound and no state is kept.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Mediators.Challenges;
using CalsaLio.Analytics.Mediators.LetterQuest;
using CalsaLio.Analytics.Mediators.Onboarding;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Content;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.GameplayUI.Utils;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Onboarding.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Adds the analytics mediators of the gameplay UI buttons and visibility views.
    /// </summary>
    public class BindGameplayUIAnalyticsCommand : HBindCommand
    {
        /// <summary>
        /// Only records bindings; the mediation binder creates each mediator later, when a view of
        /// the bound type registers.
        /// </summary>
        public override void Execute()
        {
            // Every call names a different view type, so each view type here gets exactly one
            // analytics mediator from this command.
            mediationBinder.TryBind<SettingsButton>().ToMediator<SettingsButtonAnalyticsMediator>();
            mediationBinder.TryBind<LeaderboardButton>().ToMediator<LeaderboardButtonAnalyticsMediator>();
            mediationBinder.TryBind<MoreGamesButton>().ToMediator<MoreGamesButtonAnalyticsMediator>();
            mediationBinder.TryBind<RestartButton>().ToMediator<RestartButtonAnalyticsMediator>();
            mediationBinder.TryBind<ContinueButton>().ToMediator<ContinueAnalyticsMediator>();
            mediationBinder.TryBind<SkipContinueButton>().ToMediator<SkipContinueAnalyticsMediator>();
            mediationBinder.TryBind<CustomizationButton>().ToMediator<CustomizationButtonAnalyticsMediator>();
            mediationBinder.TryBind<ChallengesButton>().ToMediator<ChallengesButtonAnalyticsMediator>();
            mediationBinder.TryBind<LettersButton>().ToMediator<LettersButtonAnalyticsMediator>();
            mediationBinder.TryBind<OnboardingNotificationView>().ToMediator<OnboardingNotificationAnalyticsMediator>();
            // OnboardingUIElementsAnalyticsMediator serves two view types, GameplayUIVisibility
            // and GameplayUIButtonVisibility, so it must work with either as its view; changing
            // one binding leaves the other in place.
            mediationBinder.TryBind<GameplayUIVisibility>().ToMediator<OnboardingUIElementsAnalyticsMediator>();
            mediationBinder.TryBind<GameplayUIButtonVisibility>().ToMediator<OnboardingUIElementsAnalyticsMediator>();
        }
    }
}
