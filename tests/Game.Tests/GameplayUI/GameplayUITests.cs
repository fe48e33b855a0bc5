/*
 * Starts the program and drives its gameplay UI scene through game signals, model changes and
 * button clicks. The tests check that each element follows the game states its config lists and
 * waits for its onboarding rule and its feature flag. They also check the onboarding bubble, the
 * top bar's colour, labels and toggle, and pausing by button and focus loss. The continue offer
 * with its ad, its skip and its countdown is covered, as are the restart, resume and quit buttons
 * and the cross promo rotation.
 */
using System.Collections.Generic;
using CalsaLio.Challenges.API.Configs;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Config;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.GameplayUI;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Content;
using CalsaLio.GameplayUI.Content.Continue;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.GameplayUI.TopBar.Currency;
using CalsaLio.GameplayUI.TopBar.Score;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Onboarding.Implementation.View;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Score.API;
using CalsaLio.Statistics.API;
using MoPub;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.GameplayUI
{
    /// <summary>
    /// The gameplay UI scene as the start builds it, driven by the game signals and its buttons.
    /// </summary>
    public class GameplayUITests : AppTests
    {
        /// <summary>
        /// The UI root, looked up once per test after the program starts; all element lookups
        /// search below it.
        /// </summary>
        private readonly GameplayUIContextView ui;

        public GameplayUITests()
        {
            Run();
            ui = Object.FindObjectOfType<GameplayUIContextView>();
        }

        [Fact]
        public void Each_element_shows_only_in_the_game_states_its_config_lists()
        {
            // In the menu the settings button shows and the pause button does not. Starting a game
            // swaps them, and a pause shows the resume button once a second has passed for the
            // transition.
            Assert.True(Shown<SettingsButton>());
            Assert.False(Shown<PauseButton>());

            Get<GameStartSignal>().Dispatch();
            Assert.False(Shown<SettingsButton>());
            Assert.True(Shown<PauseButton>());

            Get<GamePauseSignal>().Dispatch();
            Engine.Run(1);
            Assert.True(Shown<ResumeButton>());
            Assert.False(Shown<PauseButton>());
        }

        [Fact]
        public void A_bottom_bar_button_waits_for_its_onboarding_rule_and_its_feature()
        {
            // With 10 games recorded, Refresh runs three times and a restart rebuilds the bar, so
            // the button shows; disabling challenges through the config's JSON and restarting
            // hides it again.
            Assert.False(Shown<ChallengesButton>());

            Get<ILifetimeStatistics>().GamesPlayed = 10;
            for (int tier = 0; tier < 3; tier++)
                Get<IOnboardingModel>().Refresh();
            Get<GameRestartSignal>().Dispatch();
            Assert.True(Shown<ChallengesButton>());

            Get<IConfigService>().GetConfig<ChallengesConfig>().ApplyJson("{\"isEnabled\":false}");
            Get<GameRestartSignal>().Dispatch();
            Assert.False(Shown<ChallengesButton>());
        }

        [Fact]
        public void The_onboarding_bubble_shows_the_message_of_the_rule_just_met()
        {
            // One recorded game meets the first rule, and after a restart the bubble shows that
            // rule's message.
            Get<ILifetimeStatistics>().GamesPlayed = 1;
            Get<IOnboardingModel>().Refresh();

            Get<GameRestartSignal>().Dispatch();

            Assert.Equal("New rides to unlock!", ui.GetComponentInChildren<OnboardingNotificationView>(true).GetComponentInChildren<TMP_Text>().text);
        }

        [Fact]
        public void The_top_bar_takes_its_theme_colour()
        {
            Assert.Equal(new Color(0.1f, 0.1f, 0.2f, 1), ui.GetComponentInChildren<TopBarView>().GetComponent<Graphic>().color);
        }

        [Fact]
        public void The_top_bar_labels_follow_score_best_and_coins_and_the_toggle_signal_flips_the_bar()
        {
            var score = Get<IScoreModel>();
            Get<GameStartSignal>().Dispatch();
            // The score is set and the best score updated during a game; the labels show 42, 7 and
            // a best score that contains 42.
            score.CurrentScore = 42;
            score.TryUpdateBestScore();
            Get<IEconomyModel>().SoftCurrency = 7;

            Assert.Equal("42", Text<CurrentScoreView>());
            Assert.Equal("7", Text<SoftCurrencyView>());
            Assert.Contains("42", ui.GetComponentInChildren<GameplayBestScoreView>(true).GetComponent<TMP_Text>().text);

            // The toggle signal deactivates the top bar object itself, which is why the lookup
            // includes inactive children.
            Get<ToggleTopBarVisibilitySignal>().Dispatch();
            Assert.False(ui.GetComponentInChildren<TopBarView>(true).gameObject.activeSelf);
        }

        [Fact]
        public void The_pause_button_and_focus_loss_during_a_game_pause_it()
        {
            int pauses = 0;
            Get<GamePauseSignal>().AddListener(() => pauses++);
            // Losing focus in the menu does not pause, while the same loss during a game pauses
            // once; after a resume, the pause button pauses a second time.
            Engine.Pause(true);
            Assert.Equal(0, pauses);

            Get<GameStartSignal>().Dispatch();
            Engine.Pause(true);
            Assert.Equal(1, pauses);

            Get<GameResumeSignal>().Dispatch();
            Click<PauseButton>();
            Assert.Equal(2, pauses);
        }

        [Fact]
        public void The_more_games_button_opens_the_more_games_page()
        {
            // The click's open-page call appears in the captured log.
            Assert.Contains("Application.OpenURL: https://example.com/more-games", Log(Click<MoreGamesButton>));
        }

        [Fact]
        public void The_remove_ads_button_buys_ad_removal_once_the_store_offers_it()
        {
            var bought = new List<ProductIdType>();
            Get<OnPurchaseInitSignal>().AddListener(product => bought.Add(product.IdType));
            // Five seconds give the store time to offer products, after which the click starts
            // exactly one remove-ads purchase.
            Engine.Run(5);

            Click<RemoveAdsBottomButton>();

            Assert.Equal(new[] { ProductIdType.RemoveAds }, bought);
        }

        [Fact]
        public void After_a_loss_the_continue_button_plays_the_ad_and_a_finished_ad_continues_the_run()
        {
            int continues = 0, ends = 0;
            Get<GameContinueSignal>().AddListener(() => continues++);
            Get<GameEndSignal>().AddListener(() => ends++);
            // With a continue ad filled, ending the game shows the continue offer; the finished ad
            // continues the run once and never ends the game, and a second later the continue
            // button has hidden.
            AdNetwork.Fill("Continue");
            Get<GameStartSignal>().Dispatch();

            Get<IGameEndModel>().TryEndGame("crash");
            Assert.True(Shown<SkipContinueButton>());
            Click<ContinueButton>();
            AdNetwork.Close(AdEnd.Finished);

            Assert.Equal(1, continues);
            Assert.Equal(0, ends);
            Engine.Run(1);
            Assert.False(Shown<ContinueButton>());
        }

        [Fact]
        public void The_skip_button_ends_the_game_once_though_tapped_again_while_it_hides()
        {
            int ends = 0;
            Get<GameEndSignal>().AddListener(() => ends++);
            AdNetwork.Fill("Continue");
            Get<GameStartSignal>().Dispatch();
            Get<IGameEndModel>().TryEndGame();

            // The second tap lands while the button is hiding and adds no second end; the continue
            // timer is off afterwards.
            Click<SkipContinueButton>();
            Click<SkipContinueButton>();

            Assert.Equal(1, ends);
            Assert.False(Get<IContinueTimerModel>().IsOn);
        }

        [Fact]
        public void Left_alone_the_continue_countdown_ends_in_a_skip()
        {
            int ends = 0;
            Get<GameEndSignal>().AddListener(() => ends++);
            AdNetwork.Fill("Continue");
            Get<GameStartSignal>().Dispatch();
            Get<IGameEndModel>().TryEndGame();

            // No end comes after 4 seconds but one does by 6, so the countdown runs out between
            // the two; a second later the skip button has hidden.
            Engine.Run(4);
            Assert.Equal(0, ends);
            Engine.Run(2);

            Assert.Equal(1, ends);
            Engine.Run(1);
            Assert.False(Shown<SkipContinueButton>());
        }

        [Fact]
        public void The_restart_and_resume_buttons_send_their_signals_and_quit_hides_during_a_game()
        {
            int restarts = 0, resumes = 0;
            Get<GameRestartSignal>().AddListener(() => restarts++);
            Get<GameResumeSignal>().AddListener(() => resumes++);
            // While a game is paused the quit button is hidden. Resume and restart each send their
            // signal once, and after the restart the quit button shows.
            Get<GameStartSignal>().Dispatch();
            Get<GamePauseSignal>().Dispatch();
            Engine.Run(1);
            Assert.False(Shown<QuitButton>());

            Click<ResumeButton>();
            Get<GamePauseSignal>().Dispatch();
            Engine.Run(1);
            Click<RestartButton>();

            Assert.Equal(1, resumes);
            Assert.Equal(1, restarts);
            Assert.True(Shown<QuitButton>());
        }

        [Fact]
        public void The_cross_promo_button_shows_the_promoted_game_a_click_opens_and_logs_it_the_next_menu_promotes_the_next_and_a_game_hides_it()
        {
            // The button starts visible and promotes "jumper". A click opens its page and logs a
            // cross_promo_clicked event with game_name=jumper, then hides the button. The next
            // menu promotes "racer", and starting a game hides it.
            var button = ui.GetComponentInChildren<CrossPromoButton>(true);
            Assert.True(button.gameObject.activeSelf);
            Assert.Equal("jumper", button.PromotedGameName);

            string log = Log(button.MyButton.Click);
            Assert.Contains("Application.OpenURL: https://example.com/jumper", log);
            Assert.Matches("cross_promo_clicked {[^}]*game_name=jumper}", log);
            Assert.False(button.gameObject.activeSelf);

            Get<GameRestartSignal>().Dispatch();
            Engine.Run(1);
            Assert.True(button.gameObject.activeSelf);
            Assert.Equal("racer", button.PromotedGameName);

            Get<GameStartSignal>().Dispatch();
            Engine.Run(1);
            Assert.False(button.gameObject.activeSelf);
        }

        /// <summary>
        /// Includes inactive children so hidden elements are found, and uses activeInHierarchy so a
        /// hidden parent also counts as not shown.
        /// </summary>
        private bool Shown<T>() where T : Component => ui.GetComponentInChildren<T>(true).gameObject.activeInHierarchy;

        /// <summary>
        /// Reads the TMP_Text on the element's own object, found even while the element is
        /// inactive.
        /// </summary>
        private string Text<T>() where T : Component => ui.GetComponentInChildren<T>(true).GetComponent<TMP_Text>().text;
    }
}
