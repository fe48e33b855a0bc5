using System.Text.RegularExpressions;
using CalsaLio.Analytics;
using CalsaLio.API;
using CalsaLio.Core.Signals;
using CalsaLio.Statistics.API;
using UnityEngine;
using Xunit;
using static Game.Tests.Core.CoreChain;

namespace Game.Tests.Analytics
{
    public class AnalyticsTests
    {
        public AnalyticsTests()
        {
            Engine.Reset();
        }

        /// <summary>
        /// The event reached the stand-in of each of the three services, with the parameter.
        /// </summary>
        private static void AssertSent(string log, string eventName, string parameter)
        {
            foreach (string service in new[] { "[HBI] ", "[AppsFlyer] ", "[Firebase] " })
            {
                Assert.Matches(Regex.Escape(service + eventName + " ") + ".*" + Regex.Escape(parameter), log);
            }
        }

        [Fact]
        public void The_app_start_sends_launch_then_launch_opened_with_the_base_parameters()
        {
            string log = Log(() => Run());

            AssertSent(log, "launch", "sessions=1");
            AssertSent(log, "launch_opened", "st1=launch");
            Assert.True(log.IndexOf("[HBI] launch ") < log.IndexOf("[HBI] launch_opened "));
        }

        [Fact]
        public void An_event_reaches_only_the_services_its_mask_names()
        {
            Run();

            string log = Log(() => HApi.Utils.SendAnalyticsEvent("bonus_taken",
                AnalyticsServiceType.AppsFlyer | AnalyticsServiceType.Firebase, new AnalyticsParamData("st1", "bonus")));

            Assert.Contains("[AppsFlyer] bonus_taken ", log);
            Assert.Contains("[Firebase] bonus_taken ", log);
            Assert.DoesNotContain("[HBI] bonus_taken", log);
        }

        [Fact]
        public void A_missing_value_is_sent_as_NULL_and_breaks_no_service()
        {
            Run();

            // Nobody is signed in, so the event has no user id.
            string log = Log(() => HApi.Utils.SendAnalyticsEvent("no_id"));

            AssertSent(log, "no_id", "id=NULL");
            Assert.DoesNotContain("Exception", log);
        }

        [Fact]
        public void The_game_signals_each_send_their_event()
        {
            Run();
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
            AssertSent(log, "death_1", "prefab_name=wall");
            AssertSent(log, "game_finished", "st1=gameplay");
            AssertSent(log, "played_3_times", "games=3");
        }
    }
}
