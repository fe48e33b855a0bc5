/*
 * Runs the full scene chain from Splash and checks the Core-level features on the result. It
 * covers the contexts mapped along the way, window stacking and closing, the info window, the
 * async loader around ads, and when the rate window may open.
 */
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.API;
using CalsaLio.AsyncLoader;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI;
using CalsaLio.Loader;
using CalsaLio.Quit;
using CalsaLio.Rate.Implementation;
using CalsaLio.Score.API;
using CalsaLio.Settings.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Context;
using CalsaLio.Windows.Data;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Core
{
    public class CoreContextTests : AppTests
    {
        [Fact]
        public void The_chain_from_Splash_reaches_Gameplay_with_every_context_mapped_and_no_exception()
        {
            // The console output of the whole run is captured, so any logged exception fails the
            // test.
            string log = Log(() => Run());

            Assert.DoesNotContain("Exception", log);
            Assert.True(SceneManager.GetSceneByName(SceneName.GAMEPLAY).isLoaded);
            Assert.False(SceneManager.GetSceneByName(SceneName.SPLASH).isLoaded);
            Assert.NotNull(HContext.GetContext<WindowContext>());
            Assert.NotNull(HContext.GetContext<GameplayUIContext>());
            Assert.NotNull(HApi.Gameplay);
            Assert.Null(Object.FindObjectOfType<SplashScreen>());
        }

        [Fact]
        public void A_close_button_closes_its_own_window_with_the_close_sound_and_a_fade_click_closes_the_top_one()
        {
            Run();
            var windows = Get<IWindowModel>();
            var factory = Object.FindObjectOfType<WindowFactory>();
            // Windows already open after the run are counted first, and the asserts below compare
            // against this base.
            int count = windows.WindowsCount;
            var lower = factory.CreateWindow<QuitWindow>();
            lower.Show();
            var upper = factory.CreateWindow<AboutWindow>();
            upper.Instance.hideOnFadeClick = true;
            upper.Show();
            int closeSounds = Sounds("CloseWindow").Length;

            // The close button is in the lower window, not the top one. Only that window closes,
            // one more close sound plays, and the upper window stays on top.
            lower.Instance.GetComponentInChildren<CloseWindowButton>().MyButton.Click();

            Assert.Equal(closeSounds + 1, Sounds("CloseWindow").Length);
            Assert.Equal(count + 1, windows.WindowsCount);
            Assert.Same(upper.Instance, windows.GetTop());

            // A fade click with no event data closes the top window, which allows this through
            // hideOnFadeClick, and the count returns to its base.
            Object.FindObjectOfType<WindowFade>().OnPointerClick(null);

            Assert.Equal(count, windows.WindowsCount);
        }

        [Fact]
        public void The_info_window_shows_its_buttons_and_a_button_runs_its_action_and_closes_it()
        {
            Run();
            bool clicked = false;

            // Two buttons, the second with no action, so their labels and their order can be
            // checked.
            HApi.Utils.ShowInfoWindow("Title", "Text", new[] { new ButtonData("Ok", () => clicked = true), new ButtonData("Later", null) });

            var window = Assert.IsType<InfoWindow>(Get<IWindowModel>().GetTop());
            InfoButton[] buttons = window.GetComponentsInChildren<InfoButton>();
            Assert.Equal(new[] { "Ok", "Later" }, buttons.Select(Label));
            buttons[0].GetComponentInChildren<Button>().Click();
            Assert.True(clicked);
            // Clicking a button runs its action and closes the window, and with nothing else open
            // the stack is then empty.
            Assert.Null(Get<IWindowModel>().GetTop());
        }

        [Fact]
        public void The_async_loader_shows_while_an_ad_plays_and_hides_when_it_completes()
        {
            Run();
            var windows = Get<IWindowModel>();

            // The ad signals alone drive the loader here; no ad is actually shown.
            Get<OnAdShowSignal>().Dispatch(new AdShowData());
            Assert.IsType<AsyncLoaderWindow>(windows.GetTop());

            Get<OnAdCompleteSignal>().Dispatch(new AdResultData());
            Assert.IsNotType<AsyncLoaderWindow>(windows.GetTop());
        }

        [Fact]
        public void The_rate_window_is_held_back_until_the_last_game_scores_enough_of_the_best()
        {
            Run();
            var score = Get<IScoreModel>();
            Get<ILifetimeStatistics>().GamesPlayed = 50;
            score.CurrentScore = 100;
            // This sets the best score to 100. Games played is fixed at 50, and between the two
            // game ends only the last score changes: first 10 % of the best, then 90 %.
            Get<UpdateBestScoreSignal>().Dispatch();

            score.CurrentScore = 10;
            Get<GameEndSignal>().Dispatch();
            Assert.Null(Object.FindObjectOfType<RateWindow>());

            score.CurrentScore = 90;
            Get<GameEndSignal>().Dispatch();
            Assert.NotNull(Object.FindObjectOfType<RateWindow>());
        }

        /// <summary>
        /// Reads a button's label from its TextMeshPro child.
        /// </summary>
        private static string Label(InfoButton button) => button.GetComponentInChildren<TMP_Text>().text;
    }
}
