/*
 * Checks the Core models on a running app. It covers game end and death counting, scores and the
 * best-score label, lifetime and per-game statistics, and time spent across a pause. It also
 * covers saved custom data and audio settings, the quit and clear-data buttons, and a remote
 * config value overriding the local one.
 */
using System.Linq;
using CalsaLio.API;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.API;
using CalsaLio.Economy.Currency;
using CalsaLio.GameplayUI.Content;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.Quit;
using CalsaLio.Score.API;
using CalsaLio.Settings.API;
using CalsaLio.Statistics.API;
using CalsaLio.Windows;
using Firebase.RemoteConfig;
using H.Games.Rollercoaster.Configs;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Core
{
    public class CoreModelsTests : AppTests
    {
        [Fact]
        public void A_loss_with_no_continue_to_offer_ends_the_game_and_is_counted_until_the_next_start()
        {
            Run();
            var gameEnd = Get<IGameEndModel>();
            bool ended = false;
            Get<GameEndSignal>().AddListener(() => ended = true);

            Get<GameStartSignal>().Dispatch();
            // With no continue to offer, a loss ends the game at once and keeps its reason.
            HApi.Gameplay.LoseGame("spikes");

            Assert.True(ended);
            Assert.Equal("spikes", gameEnd.DeathReason);
            Assert.Equal(1, gameEnd.DeathsDuringGameplayCount);
            Get<GameStartSignal>().Dispatch();
            // The next game start resets the death count to zero.
            Assert.Equal(0, gameEnd.DeathsDuringGameplayCount);
        }

        [Fact]
        public void A_game_end_records_the_last_score_before_the_best_which_only_rises()
        {
            Run();
            var score = Get<IScoreModel>();

            Get<GameStartSignal>().Dispatch();
            score.CurrentScore = 50;
            Get<GameEndSignal>().Dispatch();
            // Starting a game resets the score to 0. The second game scores 20 against the best of
            // 50 from the first, which gives 40 %, and the best stays at 50.
            Get<GameStartSignal>().Dispatch();
            Assert.Equal(0, score.CurrentScore);
            score.CurrentScore = 20;
            Get<GameEndSignal>().Dispatch();

            Assert.Equal(50, score.BestScore);
            Assert.Equal(40f, score.PercentOfBestScoreInLastGame);
        }

        [Fact]
        public void UpdateBestScore_sets_the_best_that_the_best_score_label_shows()
        {
            Run();
            // A bare label with BestScoreView beside it, which shows the best score once
            // UpdateBestScore sets it from the current score.
            var label = new GameObject("Best").AddComponent<TextMeshProUGUI>();
            label.gameObject.AddComponent<BestScoreView>();

            HApi.Gameplay.SetCurrentScore(70);
            HApi.Gameplay.UpdateBestScore();

            Assert.Equal("Best 70", label.text);
        }

        [Fact]
        public void A_game_is_counted_with_its_duration_and_the_currency_earned_in_it()
        {
            Run();
            var lifetime = Get<ILifetimeStatistics>();
            var gameplay = Get<IGameplayStatistics>();
            int games = lifetime.GamesPlayed;

            Get<GameStartSignal>().Dispatch();
            // The 5 coins earned during the game count toward it. The 3 earned after its end do
            // not, so the game's total stays 5.
            Get<OnSoftCurrencySignal>().Dispatch(new SoftCurrencyUpdateData { amount = 5, delta = 5 });
            // One second of frames gives a game duration within 0.01 s of 1.
            Engine.Run(1f);
            Get<GameEndSignal>().Dispatch();
            Get<OnSoftCurrencySignal>().Dispatch(new SoftCurrencyUpdateData { amount = 8, delta = 3 });

            Assert.Equal(games + 1, lifetime.GamesPlayed);
            Assert.Equal(5, gameplay.SoftCurrency);
            Assert.InRange(gameplay.LastGameDuration, 0.99f, 1.01f);
            Assert.Equal(1, lifetime.SessionsCount);
        }

        [Fact]
        public void Time_spent_is_saved_when_the_app_goes_to_the_background_and_the_time_there_is_not_counted()
        {
            Run(seconds: 5f);
            // The 10 s spent paused are not added to the time saved from the run before the pause.
            Engine.Pause(true);
            Engine.Run(10f);
            Engine.Pause(false);

            Assert.Equal(4, Get<ITimeSpentStatistics>().GetTime());
        }

        [Fact]
        public void A_custom_save_survives_a_prefs_reload()
        {
            Run();

            HApi.Gameplay.SetCustomSave(new Vector2(3, 4));
            // The vector is stored, then read back by its type after the reload.
            PlayerPrefs.Reload();

            Assert.Equal(new Vector2(3, 4), HApi.Gameplay.GetCustomSave<Vector2>());
        }

        [Fact]
        public void A_saved_setting_survives_a_prefs_reload_and_an_unsaved_one_does_not()
        {
            Run();
            var settings = Get<IAudioSettingsModel>();

            settings.SwitchMusic(false);
            // The second argument false switches sfx off without saving. After Init re-reads the
            // prefs, music stays off and sfx are back on.
            settings.SwitchSfx(false, false);
            PlayerPrefs.Reload();
            settings.Init();

            Assert.False(settings.MusicEnabled);
            Assert.True(settings.SfxEnabled);
        }

        [Fact]
        public void The_close_application_button_quits_with_the_click_sound_muted_while_sfx_are_off()
        {
            Run();
            Get<IAudioSettingsModel>().SwitchSfx(false);

            Click<QuitButton>();
            // With sfx off, quitting still plays the click sound, but muted. QuitCalled records
            // the Application.Quit call.
            Object.FindObjectOfType<QuitWindow>().GetComponentInChildren<CloseApplicationButton>().MyButton.Click();

            AudioSource click = Sounds("ButtonClick").Last();
            Assert.True(click.isPlaying);
            Assert.True(click.mute);
            Assert.True(Application.QuitCalled);
        }

        [Fact]
        public void The_clear_data_button_has_the_analytics_services_clear_their_data()
        {
            Run();

            Click<SettingsButton>();
            // The settings window opened by the button holds ClearDataButton. Its effect shows
            // only in the log line written by the analytics service.
            string log = Log(() => Object.FindObjectOfType<ClearDataButton>().MyButton.Click());

            Assert.Contains("[HBI] Clear data", log);
        }

        [Fact]
        public void A_remote_value_beats_the_local_one_and_raises_the_change_signal()
        {
            // The remote value is set before the Core scene loads. A single frame maps the
            // context, so the change listener can be added before the remote values are applied
            // during the following second.
            FirebaseRemoteConfig.SetRemoteValue("GameCustomConfig", "{\"NumOfContinueTrolleys\":7}");
            bool changed = false;
            RunCore(1);
            Get<OnConfigChangeSignal>().AddListener(() => changed = true);

            Engine.Run(1f);

            Assert.True(changed);
            Assert.Equal(7, Get<IConfigService>().GetConfig<GameCustomConfig>().NumOfContinueTrolleys);
        }
    }
}
