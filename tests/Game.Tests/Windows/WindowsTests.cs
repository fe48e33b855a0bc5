using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Audio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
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
        private readonly IWindowModel windows;

        public WindowsTests()
        {
            Run();
            windows = Get<IWindowModel>();
        }

        [Fact]
        public void Settings_switches_set_music_sound_and_ads_consent()
        {
            Click<SettingsButton>();
            var settings = Top<SettingsWindow>();

            Switch<MusicSwitch>(settings).isOn = false;
            Switch<SfxSwitch>(settings).isOn = false;
            AddUnder<AdsConsentToggle>(settings).GetComponent<Toggle>().isOn = false;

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

            AddUnder<AboutButton>(settings).MyButton.Click();
            Top<AboutWindow>();
            AddUnder<PrivacyPolicyButton>(settings).MyButton.Click();
            AddUnder<CloseWindowButton>(Top<TermsAndConditionsWindow>()).MyButton.Click();
            Top<AboutWindow>();

            Assert.Contains("Application.OpenURL", Log(() => AddUnder<ContactButton>(settings).MyButton.Click()));
        }

        [Fact]
        public void The_leaderboard_window_lists_the_board()
        {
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

            var nickname = AddUnder<NicknameView>(settings).GetComponent<TMP_InputField>();
            nickname.text = "Speedy";
            nickname.onEndEdit.Invoke("Speedy");
            Assert.Equal("Speedy", profile.Nickname);

            AddUnder<AvatarsWindowButton>(settings).MyButton.Click();
            var avatar = AddView<ChooseAvatarButton>(Top<AvatarsWindow>());
            avatar.MyButton.Click();
            Assert.Equal(avatar.AvatarId, profile.Avatar);
        }

        [Fact]
        public void Customization_items_show_their_state_and_a_click_buys_or_equips()
        {
            var economy = Get<IEconomyModel>();
            economy.SoftCurrency = 100;
            ShowBottomBar();

            Click<CustomizationButton>();
            var items = Top<CustomizationWindow>().GetComponentsInChildren<CustomizationItemButton>();
            CustomizationItemButton Item(string id) => items.First(i => i.Id.itemID == id);

            Assert.Equal(CustomizationButtonState.Selected, Item("skin_0").State);
            Assert.Equal(CustomizationButtonState.RetentionBonus, Item("skin_gift").State);
            Assert.Equal(CustomizationButtonState.Ad, Item("trail_ad").State);
            Item("skin_1").MyButton.Click();
            Assert.Equal(0, economy.SoftCurrency);
            Assert.Equal(CustomizationButtonState.Selected, Item("skin_1").State);
            Assert.Equal(CustomizationButtonState.Owned, Item("skin_0").State);
            Assert.Equal(CustomizationButtonState.ToBuyForSoftCurrency, Item("skin_2").State);

            Item("skin_0").MyButton.Click();
            Assert.Equal("skin_0", economy.GetActiveCustomizationItemID("skin"));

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
            var gift = AddView<RetentionBonusButton>(Top<CustomizationWindow>());

            gift.MyButton.Click();
            Assert.Equal(0, economy.SoftCurrency);

            Engine.Run(301);
            gift.MyButton.Click();
            Assert.Equal(50, economy.SoftCurrency);
        }

        [Fact]
        public void The_quit_button_opens_the_quit_window_and_its_cancel_button_closes_it()
        {
            Click<QuitButton>();

            AddUnder<CloseWindowButton>(Top<QuitWindow>()).MyButton.Click();

            Assert.Null(windows.GetTop());
        }

        [Fact]
        public void The_remove_ads_offer_follows_an_interstitial_and_closes_when_the_purchase_ends()
        {
            Get<ILifetimeStatistics>().GamesPlayed = 50;
            PlayedWell();

            Get<OnAdCompleteSignal>().Dispatch(new AdResultData { placement = AdPlacement.Default });
            var offer = Top<RemoveAdsWindow>();
            AddUnder<RemoveAdsWindowButton>(offer).MyButton.Click();

            Assert.NotSame(offer, windows.GetTop());
        }

        [Fact]
        public void The_result_window_shows_at_game_end_with_the_currency_bonus_and_its_collect_button_restarts_once()
        {
            AdNetwork.Fill("Currency");
            int restarts = 0;
            Get<GameRestartSignal>().AddListener(() => restarts++);

            Get<GameEndSignal>().Dispatch();
            var result = Top<ResultWindow>();
            var bonus = AddView<CurrencyBonusButton>(result);
            bonus.MyButton.Click();
            AdNetwork.Close(AdEnd.Finished);
            Assert.Equal(50, Get<IEconomyModel>().SoftCurrency);
            Assert.False(bonus.gameObject.activeSelf);

            var collect = AddUnder<ResultCollectButton>(result);
            collect.MyButton.Click();
            collect.MyButton.Click();
            Assert.Equal(1, restarts);
            Engine.Run(1);
            Assert.Null(windows.GetTop());
        }

        [Fact]
        public void Thumbs_up_rates_and_opens_the_store_page_and_thumbs_down_opens_feedback_whose_send_opens_mail()
        {
            AskForRating();
            string log = Log(() => AddUnder<UpVoteButton>(Top<RateWindow>()).MyButton.Click());
            Assert.True(Get<IRaterModel>().IsRated);
            Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=", log);
            Assert.IsNotType<RateWindow>(windows.GetTop());

            Get<IRaterModel>().IsRated = false;
            AskForRating();
            AddUnder<DownVoteButton>(Top<RateWindow>()).MyButton.Click();
            log = Log(() => AddUnder<SendFeedbackButton>(Top<FeedbackWindow>()).MyButton.Click());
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

            int wait = letters.WordData.TimeUntil;
            AdNetwork.Fill("SpeedUpWordTimer");
            AddUnder<SpeedItUpButton>(window).MyButton.Click();
            AdNetwork.Close(AdEnd.Finished);
            Assert.True(letters.WordData.TimeUntil < wait);

            Engine.Run(wait + 1);
            Assert.Equal(LettersWindowState.LettersContainer, window.State);
            AdNetwork.Fill("FreeLetter");
            AddUnder<FreeLetterButton>(window).MyButton.Click();
            AdNetwork.Close(AdEnd.Finished);
            Assert.Equal(1, letters.WordData.CollectedString.Length);
            Assert.Contains(window.LettersWidget.GetComponentsInChildren<Text>(), cell => cell.text == letters.WordData.CollectedString);

            while (letters.TryGetLetter(out char letter, true))
                letters.CollectLetter(letter, true);
            Assert.Equal("Word complete!", window.HeaderText.text);
            AddUnder<ClaimWordButton>(window).MyButton.Click();
            Assert.Equal(100, Get<IEconomyModel>().SoftCurrency);
            Assert.Equal(LettersWindowState.Timer, window.State);
        }

        [Fact]
        public void Showing_the_challenges_window_resets_the_games_played_without_it()
        {
            Get<GameEndSignal>().Dispatch();
            ShowBottomBar();
            Assert.Equal(1, Get<IChallengesWindowStatistics>().GamesPlayedWithoutShown);

            Click<ChallengesButton>();

            Assert.Equal(0, Get<IChallengesWindowStatistics>().GamesPlayedWithoutShown);
        }

        [Fact]
        public void A_challenge_starts_from_its_item_popup_and_its_complete_popup_leads_back_to_the_list()
        {
            var challenges = Get<IChallengesModel>();
            ShowBottomBar();
            Click<ChallengesButton>();
            Assert.Equal(3, Top<ChallengesWindow>().GetComponentsInChildren<ChallengeItemButton>().Length);

            Top<ChallengesWindow>().GetComponentsInChildren<ChallengeItemButton>()[1].MyButton.Click();
            var popup = Top<ChallengePopup>();
            Assert.Equal(ChallengePopupState.Start, popup.ActiveState);
            AddUnder<ChallengeStartButton>(popup).MyButton.Click();
            Engine.Run(1);
            Assert.Equal("challenge_2", challenges.ActiveChallenge.ConfigData.Id);
            Assert.Null(windows.GetTop());

            Get<ChallengeCompleteSignal>().Dispatch();
            popup = Top<ChallengePopup>();
            Assert.Equal(ChallengePopupState.Complete, popup.ActiveState);
            AddUnder<ChallengeCompleteOkButton>(popup).MyButton.Click();
            Assert.False(challenges.IsChallengeActive);
            Assert.True(challenges.IsCompleted("challenge_2"));
            Top<ChallengesWindow>();
        }

        [Fact]
        public void Restart_during_a_challenge_opens_the_pause_popup_whose_leave_button_drops_the_challenge_and_restarts()
        {
            var challenges = Get<IChallengesModel>();
            int restarts = 0;
            Get<GameRestartSignal>().AddListener(() => restarts++);
            challenges.Start("challenge_1");
            Get<GameStartSignal>().Dispatch();
            Get<GamePauseSignal>().Dispatch();

            Click<RestartButton>();
            var popup = Top<ChallengePopup>();
            Assert.Equal(ChallengePopupState.Pause, popup.ActiveState);
            AddUnder<ChallengePauseCancelButton>(popup).MyButton.Click();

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
            score.CurrentScore += 100;
            score.TryUpdateBestScore();
            score.UpdateLastGameScore();
        }

        private T Top<T>() where T : Window => Assert.IsType<T>(windows.GetTop());

        /// <summary>
        /// A view under parent whose serialized references are wired before it wakes.
        /// </summary>
        private static T AddView<T>(Component parent) where T : Component
        {
            var gameObject = new GameObject(typeof(T).Name);
            gameObject.SetActive(false);
            gameObject.transform.SetParent(parent.transform, false);
            var view = gameObject.AddComponent<T>();
            Prefabs.Fill(view);
            gameObject.SetActive(true);
            return view;
        }

        /// <summary>
        /// A switch view under parent with the handle (and its on and off icons) it slides.
        /// </summary>
        private static Toggle Switch<T>(Component parent) where T : HSwitch
        {
            var gameObject = new GameObject(typeof(T).Name);
            gameObject.SetActive(false);
            gameObject.transform.SetParent(parent.transform, false);
            var handle = new GameObject("Handle").AddComponent<RectTransform>();
            handle.SetParent(gameObject.transform, false);
            new GameObject("On").transform.SetParent(handle, false);
            new GameObject("Off").transform.SetParent(handle, false);
            gameObject.AddComponent<T>();
            gameObject.SetActive(true);
            return gameObject.GetComponent<Toggle>();
        }
    }
}
