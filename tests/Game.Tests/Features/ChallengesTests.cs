/*
 * Checks challenges on a running app. Starting one reaches the game through HApi.Gameplay, a
 * completion is kept in prefs and counted once, and a failed challenge is not completed.
 */
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Challenges.API.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Features
{
    public class ChallengesTests : AppTests
    {
        public ChallengesTests() => Run();

        [Fact]
        public void StartedChallengeReachesTheGameAndItsCompletionIsKept()
        {
            var challenges = Get<IChallengesModel>();
            var started = new List<string>();
            HApi.Gameplay.OnChallengeStart += started.Add;

            challenges.Start("challenge_2");
            HApi.Gameplay.CompleteChallenge();
            // Cancelling after completion ends the challenge but keeps its completion, which
            // survives the prefs reload.
            challenges.Cancel();
            PlayerPrefs.Reload();

            Assert.Equal(new[] { "challenge_2" }, started);
            Assert.False(challenges.IsChallengeActive);
            Assert.True(challenges.IsCompleted("challenge_2"));
            Assert.Equal(new[] { "challenge_1", "challenge_2", "challenge_3" }, challenges.GetChallengesIds());
        }

        [Fact]
        public void ChallengeCountsOnceWhenCompletedAgainAndNotAtAllWhenFailed()
        {
            var challenges = Get<IChallengesModel>();
            challenges.Start("challenge_1");
            HApi.Gameplay.CompleteChallenge();
            // Completing challenge_1 a second time leaves the completed count at 1.
            challenges.Start("challenge_1");
            HApi.Gameplay.CompleteChallenge();
            challenges.Start("challenge_3");
            HApi.Gameplay.FailChallenge("Too slow");

            Assert.Equal(1, challenges.CompletedChallengesCount);
            Assert.False(challenges.IsCompleted("challenge_3"));
            // The failed challenge_3 is still the active one, at zero-based index 2 of the three
            // ids.
            Assert.Equal(2, challenges.ActiveChallenge.Index);
        }
    }
}
