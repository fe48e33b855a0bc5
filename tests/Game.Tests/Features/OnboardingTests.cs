/*
 * Checks the onboarding model against the lifetime game count. After one recorded game and a
 * game-end dispatch, the customization button may show but the letter quest button may not. The
 * customization notification is handed out only on the first request.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Statistics.API;
using Xunit;

namespace Game.Tests.Features
{
    public class OnboardingTests : AppTests
    {
        public OnboardingTests() => Run();

        [Fact]
        public void ElementShowsOnlyOnceItsRuleHoldsAndItsNotificationIsQueuedOnce()
        {
            var onboarding = Get<IOnboardingModel>();
            Assert.False(onboarding.CanShow(GameplayUIElementType.CustomizationButton)); // after 1 game

            Get<ILifetimeStatistics>().GamesPlayed = 1;
            Get<GameEndSignal>().Dispatch();

            Assert.True(onboarding.CanShow(GameplayUIElementType.CustomizationButton));
            Assert.False(onboarding.CanShow(GameplayUIElementType.LetterQuestButton)); // after 3 games
            // The first request returns the queued notification and the second returns null, so a
            // read consumes it and it is never shown twice.
            Assert.NotNull(onboarding.NotificationToShow(GameplayUIElementType.CustomizationButton));
            Assert.Null(onboarding.NotificationToShow(GameplayUIElementType.CustomizationButton));
        }
    }
}
