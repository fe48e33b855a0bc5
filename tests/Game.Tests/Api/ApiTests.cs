/*
 * Tests the HApi facade and the development tools on the running app. A call reaches its model and
 * a dispatched signal raises the matching HApi event, five taps open the development panel whose
 * buttons act, and signing in leaves the player offline.
 */
using System.Linq;
using CalsaLio.API;
using CalsaLio.Auth;
using CalsaLio.Core.Signals;
using CalsaLio.Development.Implementation.Activator;
using CalsaLio.Development.Implementation.DevButtons;
using CalsaLio.Economy;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Api
{
    public class ApiTests : AppTests
    {
        public ApiTests() => Run();

        [Fact]
        public void An_HApi_call_reaches_its_model_and_a_signal_raises_its_HApi_event()
        {
            int balance = Get<IEconomyModel>().SoftCurrency;
            // Nullable so that an event that never fires stays null and fails the check, apart
            // from one that reports false.
            bool? paused = null;
            HApi.Gameplay.OnGamePause += value => paused = value;

            HApi.Economy.AddSoftCurrency(40);
            Get<GamePauseSignal>().Dispatch();

            Assert.Equal(balance + 40, Get<IEconomyModel>().SoftCurrency);
            Assert.True(paused);
        }

        [Fact]
        public void Five_taps_open_the_development_panel_whose_buttons_work()
        {
            bool ran = false;
            HApi.Development.AddCustomDevAction("Test action", () => ran = true);
            IPointerClickHandler activator = Object.FindObjectOfType<DevPanelActivator>();
            // true finds the panel even while its object is inactive, as it is before the taps.
            var panel = Object.FindObjectOfType<DevButtons>(true);

            for (int i = 0; i < 4; i++)
            {
                activator.OnPointerClick(null);
            }
            Assert.False(panel.IsActive);
            activator.OnPointerClick(null);
            Assert.True(panel.IsActive);

            // Finds the one DevButton whose label reads title; Single throws if none or several
            // match.
            Button Named(string title) => panel.GetComponentsInChildren<DevButton>()
                .Single(b => b.GetComponentInChildren<Text>().text == title).GetComponentInChildren<Button>();
            Named("Test action").Click();
            panel.increaseTimeScaleButton.Click();
            Named("Close").Click();

            Assert.True(ran);
            // A single press of the increase button is expected to leave the time scale at 1.1,
            // compared to three decimals.
            Assert.Equal(1.1f, Time.timeScale, 3);
            Assert.False(panel.IsActive);
        }

        [Fact]
        public void Signing_in_answers_not_signed_in_so_the_player_stays_offline()
        {
            var auth = Get<IAuthService>();
            bool authenticated = false;
            auth.OnAuthenticate.AddListener(() => authenticated = true);

            auth.SignIn();

            Assert.False(authenticated);
            Assert.False(auth.IsAuthenticated);
            Assert.Null(auth.UserID);
            Assert.Equal(AuthProvider.OFFLINE, auth.CurrentAuthProvider);
        }
    }
}
