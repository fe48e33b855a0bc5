/*
 * Drives the running program through its windows. Each test sets up state through models and
 * signals fetched with Get, then opens a window by clicking its trigger or dispatching a signal.
 * It then presses buttons inside that window and checks the models, the window model's top window
 * and the logged output. Top checks that the front window is of the expected type, so each step
 * that expects a window also confirms that window is in front. Press and Switch find a control
 * inside a given window, so they act on that window even when another sits above it. Ad-backed
 * buttons need AdNetwork.Fill for their placement before the press and AdNetwork.Close after it.
 */
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Audio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Feedback.API;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Content;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.GDPR.API;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Leaderboards;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Quit;
using CalsaLio.Rate.API;
using CalsaLio.Rate.Implementation;
using CalsaLio.RemoveAds;
using CalsaLio.Result.Implementation;
using CalsaLio.Score.API;
using CalsaLio.Settings.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Windows;
using MoPub;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Windows
{
    /// <summary>
    /// Each window opened through its own trigger in the running program, its buttons pressed.
    /// </summary>
    public class WindowsTests : AppTests
    {
        /// <summary>
        /// Shared by every test; GetTop gives the window currently in front, or null when none is
        /// open.
        /// </summary>
        private readonly IWindowModel windows;

        public WindowsTests()
        {
            // Run comes before Get, since the window model is fetched from the started program.
            Run();
            windows = Get<IWindowModel>();
        }

        [Fact]
        public void Settings_switches_set_music_sound_and_ads_consent()
        {
            Click<SettingsButton>();
            var settings = Top<SettingsWindow>();

            // Each toggle is set through isOn, and the audio model and consent store are checked
            // with no engine step in between.
            Switch<MusicSwitch>(settings).isOn = false;
            Switch<SfxSwitch>(settings).isOn = false;
            Switch<AdsConsentSwitch>(settings).isOn = false;

            var audio = Get<IAudioSettingsModel>();
            Assert.False(audio.MusicEnabled);
            Assert.False(audio.SfxEnabled);
            Assert.False(PlayerConsents.HasAdsConsent());
        }

        [Fact]
        public void Settings_buttons_open_the_about_and_terms_windows_and_the_contact_page()
        {
            Click<SettingsButton>();
            var settings = Top<SettingsWindow>();

            Press<AboutButton>(settings);
            Top<AboutWindow>();
            // The privacy button is pressed on the settings window while About is in front.
            // Closing the terms window it opens must bring About back to the top, not leave the
            // stack empty.
            Press<PrivacyPolicyButton>(settings);
            Press<CloseWindowButton>(Top<TermsAndConditionsWindow>());
            Top<AboutWindow>();

            // Log returns what the press wrote, and the contact button must have called
            // Application.OpenURL with a mailto address.
            Assert.Contains("Application.OpenURL: mailto:", Log(() => Press<ContactButton>(settings)));
        }

        [Fact]
        public void The_leaderboard_window_lists_the_board()
        {
            // With only the player's own score of 120 as Me at rank 1, the board has one row, and
            // Single throws if there are more. The row's three texts must read rank, name, score
            // in that order.
            Get<ILeaderboardModel>().SetMyBestScore(120, "Me", 1);

            Click<LeaderboardButton>();

            var texts = Top<LeaderboardWindow>().Rows.Single().GetComponentsInChildren<TMP_Text>().Select(t => t.text);
            Assert.Equal(new[] { "1", "Me", "120" }, texts);
        }

        [Fact]
        public void The_avatars_button_opens_the_picker_whose_buttons_set_the_avatar_and_the_nickname_field_sets_the_nickname()
        {
            Click<SettingsButton>();
            var settings = Top<SettingsWindow>();
            var profile = Get<IProfileModel>();

            var nickname = settings.GetComponentInChildren<NicknameView>().GetComponent<TMP_InputField>();
            nickname.text = "Speedy";
            // The nickname is committed through onEndEdit, not by setting text alone, so the test
            // sets both the way typing and leaving the field would.
            nickname.onEndEdit.Invoke("Speedy");
            Assert.Equal("Speedy", profile.Nickname);

            Press<AvatarsWindowButton>(settings);
            var picker = Top<AvatarsWindow>();
            Engine.Run(1);
            var avatars = picker.GetComponentsInChildren<ChooseAvatarButton>();
            // The picker must show one button per avatar the factory knows.
            Assert.Equal(Object.FindObjectOfType<AvatarsFactory>().AvatarsCount, avatars.Length);
            // Chooses the avatar after the current one, wrapping around. With 8 buttons and avatar
            // 7, next is (7+1)%8 = 0, so the click always changes the avatar.
            int next = (profile.Avatar + 1) % avatars.Length;
            avatars[next].MyButton.Click();
            Assert.Equal(next, profile.Avatar);
        }

        [Fact]
        public void Customization_items_show_their_state_and_a_click_buys_or_equips()
        {
            var economy = Get<IEconomyModel>();
            // The test expects skin_1 to cost exactly 100, because after buying it the balance is
            // 0 and skin_2 is still only buyable.
            economy.SoftCurrency = 100;
            ShowBottomBar();

            Click<CustomizationButton>();
            var items = Top<CustomizationWindow>().GetComponentsInChildren<CustomizationItemButton>();
            // First throws when no item has that id, so a renamed item fails here.
            CustomizationItemButton Item(string id) => items.First(i => i.Id.itemID == id);

            Assert.Equal(CustomizationButtonState.Selected, Item("skin_0").State);
            Assert.Equal(CustomizationButtonState.RetentionBonus, Item("skin_gift").State);
            Assert.Equal(CustomizationButtonState.Ad, Item("trail_ad").State);
            // Clicking an unowned item buys and equips it in one step, moving Selected from skin_0
            // to skin_1 and leaving skin_0 Owned.
            Item("skin_1").MyButton.Click();
            Assert.Equal(0, economy.SoftCurrency);
            Assert.Equal(CustomizationButtonState.Selected, Item("skin_1").State);
            Assert.Equal(CustomizationButtonState.Owned, Item("skin_0").State);
            Assert.Equal(CustomizationButtonState.ToBuyForSoftCurrency, Item("skin_2").State);

            // Clicking an owned item only equips it, so the active skin returns to skin_0.
            Item("skin_0").MyButton.Click();
            Assert.Equal("skin_0", economy.GetActiveCustomizationItemID("skin"));

            // Fill before the click lets the ad show, and Close with Finished must record one
            // watch for that item.
            AdNetwork.Fill("AdItem");
            Item("trail_ad").MyButton.Click();
            AdNetwork.Close(AdEnd.Finished);
            Assert.Equal(1, Get<IAdItemsModel>().GetWatchedAdsCount(Item("trail_ad").Id));
        }

        [Fact]
        public void The_retention_gift_is_collected_from_the_customization_window_once_it_is_ready()
        {
            var economy = Get<IEconomyModel>();
            ShowBottomBar();
            Click<CustomizationButton>();
            var gift = Top<CustomizationWindow>().GetComponentInChildren<RetentionBonusButton>();

            // A click before the gift is ready must add nothing.
            gift.MyButton.Click();
            Assert.Equal(0, economy.SoftCurrency);

            // After Engine.Run(301), the same button must pay 50.
            Engine.Run(301);
            gift.MyButton.Click();
            Assert.Equal(50, economy.SoftCurrency);
        }

        [Fact]
        public void The_quit_button_opens_the_quit_window_and_its_cancel_button_closes_it()
        {
            Click<QuitButton>();

            // The quit window is dismissed through its CloseWindowButton, after which no window is
            // open at all.
            Press<CloseWindowButton>(Top<QuitWindow>());

            Assert.Null(windows.GetTop());
        }

        [Fact]
        public void The_remove_ads_offer_follows_an_interstitial_and_closes_when_the_purchase_ends()
        {
            // With 50 games played and a new best score, an ad completion for the Default
            // placement must open the remove-ads offer.
            Get<ILifetimeStatistics>().GamesPlayed = 50;
            PlayedWell();

            Get<OnAdCompleteSignal>().Dispatch(new AdResultData { placement = AdPlacement.Default });
            var offer = Top<RemoveAdsWindow>();
            Press<RemoveAdsWindowButton>(offer);

            // Pressing the offer's button ends the purchase flow here, so the offer must no longer
            // be in front.
            Assert.NotSame(offer, windows.GetTop());
        }

        [Fact]
        public void After_a_death_the_result_window_gives_the_currency_bonus_and_its_collect_button_starts_one_new_run()
        {
            // The currency placement is filled before the death so the result window's bonus can
            // play its ad.
            AdNetwork.Fill("Currency");
            int restarts = 0;
            Get<GameRestartSignal>().AddListener(() => restarts++);
            Tap();
            // The player is killed directly, and the engine steps that follow let the death reach
            // the result window.
            Object.FindObjectOfType<GameContext>().PlayerHealthController.Kill();
            Engine.Run(7);

            var result = Top<ResultWindow>();
            var bonus = result.GetComponentInChildren<CurrencyBonusButton>();
            int coins = Get<IEconomyModel>().SoftCurrency;
            bonus.MyButton.Click();
            AdNetwork.Close(AdEnd.Finished);
            // The bonus adds 50 to whatever the balance was, then hides its button so it cannot be
            // claimed again.
            Assert.Equal(coins + 50, Get<IEconomyModel>().SoftCurrency);
            Assert.False(bonus.gameObject.activeSelf);

            Press<ResultCollectButton>(result);
            // Collect is pressed twice, and only one GameRestartSignal may follow, so a double
            // press never starts two runs.
            Press<ResultCollectButton>(result);
            Assert.Equal(1, restarts);
            // After one step the result window is gone, and the next tap must put the game into
            // Playing.
            Engine.Run(1);
            Assert.Null(windows.GetTop());
            Tap();
            Assert.Equal(GameStateEnum.Playing, Object.FindObjectOfType<GameContext>().GameStateController.State);
        }

        [Fact]
        public void Thumbs_up_rates_and_opens_the_store_page_and_thumbs_down_opens_feedback_whose_send_opens_mail()
        {
            AskForRating();
            // The up vote must mark the player rated, open the store page and take the rate window
            // out of front.
            string log = Log(() => Press<UpVoteButton>(Top<RateWindow>()));
            Assert.True(Get<IRaterModel>().IsRated);
            Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=", log);
            Assert.IsNotType<RateWindow>(windows.GetTop());

            // IsRated is cleared so the second AskForRating can bring the prompt back.
            Get<IRaterModel>().IsRated = false;
            AskForRating();
            Press<DownVoteButton>(Top<RateWindow>());
            // The down vote opens the feedback window, whose send button must open a mailto
            // address and close it.
            log = Log(() => Press<SendFeedbackButton>(Top<FeedbackWindow>()));
            Assert.Contains("Application.OpenURL: mailto:", log);
            Assert.IsNotType<FeedbackWindow>(windows.GetTop());
        }

        [Fact]
        public void The_letters_window_shows_the_timer_then_the_word_and_its_buttons_speed_up_give_a_letter_and_claim()
        {
            var letters = Get<ILetterQuestModel>();
            ShowBottomBar();
            Click<LettersButton>();
            var window = Top<LettersWindow>();
            Assert.Equal(LettersWindowState.Timer, window.State);

            // The remaining wait is read before the speed-up so the test can check that the timer
            // shrank.
            int wait = letters.WordData.TimeUntil;
            AdNetwork.Fill("SpeedUpWordTimer");
            Press<SpeedItUpButton>(window);
            AdNetwork.Close(AdEnd.Finished);
            Assert.True(letters.WordData.TimeUntil < wait);

            // Running for the original wait plus one is longer than the shortened timer, so the
            // word must be showing by then.
            Engine.Run(wait + 1);
            Assert.Equal(LettersWindowState.LettersContainer, window.State);
            AdNetwork.Fill("FreeLetter");
            Press<FreeLetterButton>(window);
            AdNetwork.Close(AdEnd.Finished);
            // The free letter adds one collected character, which must appear in one of the
            // widget's cells.
            Assert.Equal(1, letters.WordData.CollectedString.Length);
            Assert.Contains(window.LettersWidget.GetComponentsInChildren<Text>(), cell => cell.text == letters.WordData.CollectedString);

            // Collects letters through the model until TryGetLetter reports none left, which
            // completes the word without further ads.
            while (letters.TryGetLetter(out char letter, true))
                letters.CollectLetter(letter, true);
            Assert.Equal("Word complete!", window.HeaderText.text);
            Press<ClaimWordButton>(window);
            // Claiming must pay 100 and send the window back to its timer for the next word.
            Assert.Equal(100, Get<IEconomyModel>().SoftCurrency);
            Assert.Equal(LettersWindowState.Timer, window.State);
        }

        [Fact]
        public void Showing_the_challenges_window_resets_the_games_played_without_it()
        {
            // One ended game before the bar shows counts as one game without the challenges
            // window, and opening the window must reset that count to 0.
            Get<GameEndSignal>().Dispatch();
            ShowBottomBar();
            Assert.Equal(1, Get<IChallengesWindowStatistics>().GamesPlayedWithoutShown);

            Click<ChallengesButton>();

            Assert.Equal(0, Get<IChallengesWindowStatistics>().GamesPlayedWithoutShown);
        }

        [Fact]
        public void A_challenge_started_from_its_item_popup_is_a_game_run_and_its_complete_popup_ends_the_run_back_to_the_list()
        {
            var challenges = Get<IChallengesModel>();
            ShowBottomBar();
            int starts = 0, restarts = 0;
            Get<GameStartSignal>().AddListener(() => starts++);
            Get<GameRestartSignal>().AddListener(() => restarts++);
            Click<ChallengesButton>();
            Assert.Equal(3, Top<ChallengesWindow>().GetComponentsInChildren<ChallengeItemButton>().Length);

            // The list holds three items, and the second one is expected to be challenge_2.
            Top<ChallengesWindow>().GetComponentsInChildren<ChallengeItemButton>()[1].MyButton.Click();
            var popup = Top<ChallengePopup>();
            Assert.Equal(ChallengePopupState.Start, popup.ActiveState);
            Press<ChallengeStartButton>(popup);
            // One step after the start button, challenge_2 must be active, no window open, one
            // game started and a pause button present.
            Engine.Run(1);
            Assert.Equal("challenge_2", challenges.ActiveChallenge.ConfigData.Id);
            Assert.Null(windows.GetTop());
            Assert.Equal(1, starts);
            Assert.True(Object.FindObjectOfType<PauseButton>() != null);

            // The complete signal reopens the popup in its Complete state. OK must end the
            // challenge, mark it done, restart once and, after a step, bring the list back.
            Get<ChallengeCompleteSignal>().Dispatch();
            popup = Top<ChallengePopup>();
            Assert.Equal(ChallengePopupState.Complete, popup.ActiveState);
            Press<ChallengeCompleteOkButton>(popup);
            Assert.False(challenges.IsChallengeActive);
            Assert.True(challenges.IsCompleted("challenge_2"));
            Assert.Equal(1, restarts);
            Engine.Run(1);
            Top<ChallengesWindow>();
        }

        [Fact]
        public void Retry_after_a_failed_challenge_restarts_the_run_with_the_challenge_started_again_and_its_clock_running()
        {
            // The challenge is started straight through the model, and a tap begins the run before
            // the fail signal arrives with its reason.
            Get<IChallengesModel>().Start("challenge_2");
            Tap();
            Get<ChallengeFailSignal>().Dispatch("Too slow");

            Press<ChallengeFailRetryButton>(Top<ChallengePopup>());
            Engine.Run(1);

            var context = Object.FindObjectOfType<GameContext>();
            Assert.Equal("challenge_2", context.ChallengeController.CurrentChallenge.Id);
            Tap();
            Engine.Run(1);
            Assert.Equal(GameStateEnum.Playing, context.GameStateController.State);
            // The retried run must reach Playing with challenge_2 loaded again, and its Time must
            // still be below Duration, so it is not already out of time.
            Assert.True(context.ChallengeController.Time < context.ChallengeController.CurrentChallenge.Duration);
        }

        [Fact]
        public void Restart_during_a_challenge_opens_the_pause_popup_whose_leave_button_drops_the_challenge_and_restarts()
        {
            var challenges = Get<IChallengesModel>();
            int restarts = 0;
            Get<GameRestartSignal>().AddListener(() => restarts++);
            challenges.Start("challenge_1");
            // Because a challenge is active, the restart button in the pause menu must open the
            // challenge's pause popup instead of restarting at once.
            Click<PauseButton>();

            Click<RestartButton>();
            var popup = Top<ChallengePopup>();
            Assert.Equal(ChallengePopupState.Pause, popup.ActiveState);
            // The popup's cancel button leaves the challenge, so exactly one restart follows and
            // the challenges list returns after a step.
            Press<ChallengePauseCancelButton>(popup);

            Assert.False(challenges.IsChallengeActive);
            Assert.Equal(1, restarts);
            Engine.Run(1);
            Top<ChallengesWindow>();
        }

        /// <summary>
        /// Games played unlock the bottom-bar buttons that onboarding holds back; a restart shows them.
        /// </summary>
        private static void ShowBottomBar()
        {
            // Ten games and three Refresh calls, one per loop pass, must be enough for onboarding
            // to release the buttons. The single engine step after the restart lets them appear.
            Get<ILifetimeStatistics>().GamesPlayed = 10;
            for (int tier = 0; tier < 3; tier++)
                Get<IOnboardingModel>().Refresh();
            Get<GameRestartSignal>().Dispatch();
            Engine.Run(1);
        }

        /// <summary>
        /// A game ends well enough after many games, so the rate prompt shows.
        /// </summary>
        private static void AskForRating()
        {
            // Adds rather than assigns, so each call raises the count by another 50.
            Get<ILifetimeStatistics>().GamesPlayed += 50;
            PlayedWell();
            Get<GameEndSignal>().Dispatch();
        }

        /// <summary>
        /// The last game scored the best score.
        /// </summary>
        private static void PlayedWell()
        {
            var score = Get<IScoreModel>();
            // The score rises by 100 before TryUpdateBestScore so the best score follows it.
            // UpdateLastGameScore then records the same value as the last game's.
            score.CurrentScore += 100;
            score.TryUpdateBestScore();
            score.UpdateLastGameScore();
        }

        /// <summary>
        /// Assert.IsType fails on null or on any other window type, then returns the window cast to
        /// T.
        /// </summary>
        private T Top<T>() where T : Window => Assert.IsType<T>(windows.GetTop());

        /// <summary>
        /// Presses the window's active button of that type.
        /// </summary>
        private static void Press<T>(Component window) where T : HButton => window.GetComponentInChildren<T>().MyButton.Click();

        /// <summary>
        /// Returns the Unity Toggle beside the HSwitch so tests can set isOn, which raises the
        /// toggle's onValueChanged just as a user flip would.
        /// </summary>
        private static Toggle Switch<T>(Component window) where T : HSwitch => window.GetComponentInChildren<T>().GetComponent<Toggle>();
    }
}
