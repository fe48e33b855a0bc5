/*
 * These tests start the app and capture what it writes to the console while an action runs. They
 * then check that each analytics event reaches the log lines prefixed "[HBI] ", "[AppsFlyer] " and
 * "[Firebase] " with the expected name and parameter. Each test drives the app through HApi calls,
 * button taps, or signals taken from the Core context. It starts the app before the action it
 * captures, so those signals and services exist when the action runs.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Analytics;
using CalsaLio.Analytics.Services;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Core;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.AdItems.Signals;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.GameplayUI;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Settings.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Analytics
{
    public class AnalyticsTests : AppTests
    {
        /// <summary>
        /// The event reached the stand-in of each of the three services, with the parameter.
        /// </summary>
        private static void AssertSent(string log, string eventName, string parameter)
        {
            // A prefix is followed by the event name and a space. The space keeps "launch" from
            // matching a "launch_opened" line.
            foreach (string service in new[] { "[HBI] ", "[AppsFlyer] ", "[Firebase] " })
            {
                // Escaping keeps "[HBI]" from being read as a regex character class. The ".*" lets
                // other parameters sit between the name and the one checked, but not across a line
                // break, so both must be on the same line.
                Assert.Matches(Regex.Escape(service + eventName + " ") + ".*" + Regex.Escape(parameter), log);
            }
        }

        [Fact]
        public void The_app_start_sends_launch_then_launch_opened_with_the_base_parameters()
        {
            // Run goes inside Log so that start-up events are captured as well.
            string log = Log(() => Run());

            AssertSent(log, "launch", "sessions=1");
            AssertSent(log, "launch_opened", "st1=launch");
            // The order is checked on the HBI lines only: the first "[HBI] launch " must come
            // before the first "[HBI] launch_opened ".
            Assert.True(log.IndexOf("[HBI] launch ") < log.IndexOf("[HBI] launch_opened "));
        }

        [Fact]
        public void An_event_reaches_only_the_services_its_mask_names()
        {
            Run();

            // The mask combines two flags, so HBI is left out.
            string log = Log(() => HApi.Utils.SendAnalyticsEvent("bonus_taken",
                AnalyticsServiceType.AppsFlyer | AnalyticsServiceType.Firebase, new AnalyticsParamData("st1", "bonus")));

            Assert.Contains("[AppsFlyer] bonus_taken ", log);
            Assert.Contains("[Firebase] bonus_taken ", log);
            // There is no trailing space here, so any HBI line that starts with bonus_taken fails
            // the test.
            Assert.DoesNotContain("[HBI] bonus_taken", log);
        }

        [Fact]
        public void A_missing_value_is_sent_as_NULL_and_breaks_no_service()
        {
            Run();

            // Nobody is signed in, so the event has no user id.
            string log = Log(() => HApi.Utils.SendAnalyticsEvent("no_id"));

            AssertSent(log, "no_id", "id=NULL");
            // This only checks the captured text: no exception may be logged by any service.
            Assert.DoesNotContain("Exception", log);
        }

        [Fact]
        public void The_game_signals_each_send_their_event()
        {
            Run();
            // The count starts at 2, so after the one game end the test expects games=3 and the
            // played_3_times event.
            Get<ILifetimeStatistics>().GamesPlayed = 2;

            string log = Log(() =>
            {
                HApi.Gameplay.StartGame();
                Get<GamePauseSignal>().Dispatch();
                Get<GameResumeSignal>().Dispatch();
                HApi.Gameplay.EndLevel();
                HApi.Gameplay.LoseGame("wall");
                Get<GameEndSignal>().Dispatch();
            });

            AssertSent(log, "game_started", "st1=gameplay");
            AssertSent(log, "game_paused", "st1=gameplay");
            AssertSent(log, "game_resumed", "st1=gameplay");
            AssertSent(log, "level_finished", "st1=gameplay");
            // The argument given to LoseGame comes back as prefab_name.
            AssertSent(log, "death_1", "prefab_name=wall");
            AssertSent(log, "game_finished", "st1=gameplay");
            AssertSent(log, "played_3_times", "games=3");
        }
    
        [Fact]
        public void A_new_best_score_sends_each_milestone_it_passes_once_ever()
        {
            Run();

            string log = Log(() =>
            {
                // A best score of 30 passes the 10 and 25 milestones but not 50.
                HApi.Gameplay.SetCurrentScore(30);
                HApi.Gameplay.UpdateBestScore();
            });
            string again = Log(() =>
            {
                // A later best of 40 passes no milestone that was not already sent, so the second
                // capture must hold no hscore_ event.
                HApi.Gameplay.SetCurrentScore(40);
                HApi.Gameplay.UpdateBestScore();
            });

            AssertSent(log, "hscore_10", "best_score=30");
            AssertSent(log, "hscore_25", "st1=gameplay");
            Assert.DoesNotContain("hscore_50", log);
            Assert.DoesNotContain("hscore_", again);
        }

        [Fact]
        public void Ads_shown_completed_clicked_and_banners_send_their_events()
        {
            Run();
            // The same show data feeds the video, banner and click signals.
            var data = new AdShowData { placement = AdPlacement.Continue, provider = "mopub" };

            string log = Log(() =>
            {
                Get<OnAdShowSignal>().Dispatch(data);
                Get<OnAdCompleteSignal>().Dispatch(new AdResultData { placement = AdPlacement.Continue, result = AdResult.Finished, provider = "mopub" });
                Get<BannerShowSignal>().Dispatch(data, 0f);
                Get<OnAdClickSignal>().Dispatch(data);
                Get<BannerClickSignal>().Dispatch(data);
            });

            AssertSent(log, "video_started", "st3=mopub");
            // A result of Finished is reported as rewarded=True.
            AssertSent(log, "video_finished", "rewarded=True");
            AssertSent(log, "AdImpression", "ad_type=rewarded_video");
            AssertSent(log, "ad_displayed", "st2=banner");
            AssertSent(log, "AdClick", "ad_type=rewarded_video");
            AssertSent(log, "ad_clicked", "st2=banner");
        }

        [Fact]
        public void Profile_changes_customization_and_bonuses_send_their_events()
        {
            Run();

            string log = Log(() =>
            {
                Get<NicknameChangedSignal>().Dispatch("Rider");
                HApi.Economy.UnlockCustomizationItem(new CustomizationID("skin", "skin_1"));
                Get<CollectCurrencyBonusSignal>().Dispatch(50);
            });

            AssertSent(log, "name_changed", "st3=profile");
            // The unlock call carries no value, so value=100 must come from the app's own data for
            // skin_1.
            AssertSent(log, "preset_unlocked", "value=100");
            AssertSent(log, "reward_collected", "value=50");
        }

        [Fact]
        public void Window_and_gameplay_UI_buttons_send_their_events()
        {
            Run();

            string log = Log(() =>
            {
                Click<SettingsButton>();
                // AboutButton is found anywhere in the scene. Click<T> would search only under the
                // gameplay UI view.
                Object.FindObjectOfType<AboutButton>().MyButton.Click();
            });

            AssertSent(log, "about_clicked", "st2=options");
            AssertSent(log, "options_clicked", "st2=button");
        }

        [Fact]
        public void The_analytics_user_id_is_there_before_any_event_changes_when_the_data_is_cleared_and_is_empty_without_a_config()
        {
            Run();
            string id = Get<IAnalyticsUserID>().UserId;
            var injector = HContext.GetContext<CoreContext>().injectionBinder.injector;
            // A service newly injected from the Core injector reports the same id. The id
            // therefore comes from shared app state rather than from each instance.
            var fresh = (MainAnalyticsService)injector.Inject(new MainAnalyticsService());

            Assert.Equal(id, fresh.UserId);
            Get<IClearData>().ClearData();
            // Clearing the app data must produce a different id.
            Assert.NotEqual(id, Get<IAnalyticsUserID>().UserId);

            var configService = GameCore.GameScene.Field<ConfigService>(Get<IConfigService>(), "configService");
            // Replacing the private config list with an empty array leaves the service with no
            // config to read.
            typeof(ConfigService).GetField("configs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(configService, new AbstractConfig[0]);
            Assert.Equal(string.Empty, ((MainAnalyticsService)injector.Inject(new MainAnalyticsService())).UserId);
        }
    
        [Fact]
        public void Taps_letters_continue_ad_items_and_purchases_feed_their_events()
        {
            Run();
            // The tap happens before the capture, so free_letter_finished reports taps=1.
            Tap();

            string log = Log(() =>
            {
                Get<OnFreeLetterExecutedSignal>().Dispatch();
                Get<GameContinueSignal>().Dispatch();
                Get<OnAdItemVideoStartedSignal>().Dispatch(new CustomizationID("trail", "trail_ad"));
                // The product's priceCents becomes the event's value, 199.
                Get<OnPurchaseCancelSignal>().Dispatch(new ProductInfo { shopId = "magnet", priceCents = 199 });
            });

            AssertSent(log, "free_letter_finished", "taps=1");
            AssertSent(log, "game_continued", "st1=gameplay");
            // The id joins the two CustomizationID parts with a dot.
            AssertSent(log, "preset_ad_clicked", "item_to_unlock_id=trail.trail_ad");
            AssertSent(log, "cancelled", "value=199");
        }
    }
}
