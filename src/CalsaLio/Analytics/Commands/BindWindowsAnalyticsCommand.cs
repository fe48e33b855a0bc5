/*
 * Maps settings, about, purchases, leaderboard, quit, challenges and letters window types and
 * their buttons to analytics mediators via TryBind, one mediator per view type; it only records
 * bindings and keeps no state.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Mediators.Challenges;
using CalsaLio.Analytics.Mediators.LetterQuest;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Purchases.API;
using CalsaLio.Quit;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Adds the analytics mediators of the windows and their buttons beside the windows' own ones.
    /// </summary>
    public class BindWindowsAnalyticsCommand : HBindCommand
    {
        /// <summary>
        /// Only records bindings; the mediation binder creates each mediator later, when a view of
        /// the bound type registers in this context.
        /// </summary>
        public override void Execute()
        {
            // Each call pairs one view type with one mediator; no view type repeats, so no view
            // gets two analytics mediators from this command.
            mediationBinder.TryBind<AboutButton>().ToMediator<AboutButtonAnalyticsMediator>();
            mediationBinder.TryBind<AboutWindow>().ToMediator<AboutWindowAnalyticsMediator>();
            mediationBinder.TryBind<ContactButton>().ToMediator<ContactButtonAnalyticsMediator>();
            mediationBinder.TryBind<MusicSwitch>().ToMediator<MusicAnalyticsMediator>();
            mediationBinder.TryBind<SfxSwitch>().ToMediator<SfxAnalyticsMediator>();
            mediationBinder.TryBind<SettingsWindow>().ToMediator<SettingsWindowAnalyticsMediator>();
            mediationBinder.TryBind<RestorePurchasesButton>().ToMediator<RestorePurchasesAnalyticsMediator>();
            mediationBinder.TryBind<CurrencyBonusButton>().ToMediator<CurrencyBonusAnalyticsMediator>();
            mediationBinder.TryBind<LeaderboardWindow>().ToMediator<LeaderboardWindowAnalyticsMediator>();
            mediationBinder.TryBind<QuitWindow>().ToMediator<QuitWindowAnalyticsMediator>();
            mediationBinder.TryBind<CloseApplicationButton>().ToMediator<CloseApplicationAnalyticsMediator>();
            // ChallengesWindow here and ChallengesButton in the gameplay UI command use separate
            // mediators.
            mediationBinder.TryBind<ChallengesWindow>().ToMediator<ChallengesWindowAnalyticsMediator>();
            mediationBinder.TryBind<ChallengeItemButton>().ToMediator<ChallengeItemAnalyticsMediator>();
            mediationBinder.TryBind<ChallengePopup>().ToMediator<ChallengePopupAnalyticsMediator>();
            mediationBinder.TryBind<ChallengePopupButtonBase>().ToMediator<ChallengePopupButtonsAnalyticsMediator>();
            // LettersWindow here and LettersButton in the gameplay UI command get separate
            // mediators as well.
            mediationBinder.TryBind<LettersWindow>().ToMediator<LettersWindowAnalyticsMediator>();
            mediationBinder.TryBind<FreeLetterButton>().ToMediator<FreeLetterButtonAnalyticsMediator>();
            mediationBinder.TryBind<SpeedItUpButton>().ToMediator<SpeedUpButtonAnalyticsMediator>();
        }
    }
}
