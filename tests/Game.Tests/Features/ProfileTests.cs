/*
 * Covers the profile nickname and how it links to the local leaderboard. An assigned nickname is
 * trimmed, a blank one keeps the previous value, and the value can be read back after a
 * preferences reload. A best score posts a single board entry under that nickname.
 */
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using UnityEngine;
using Xunit;

namespace Game.Tests.Features
{
    public class ProfileTests : AppTests
    {
        public ProfileTests() => Run();

        [Fact]
        public void NicknameChangeIsKeptAndABlankOneKeepsTheOld()
        {
            var profile = Get<IProfileModel>();
            Assert.NotEmpty(profile.Nickname); // a random default
            var nicknames = new List<string>();
            profile.OnNickname.AddListener(nicknames.Add);

            profile.Nickname = "  Ace ";
            profile.Nickname = " ";
            // The nickname is read back after the reload, so the test checks the kept value and
            // not only the most recent assignment.
            PlayerPrefs.Reload();

            Assert.Equal("Ace", profile.Nickname);
            // The blank assignment still fires the listener, but with the kept name, which is why
            // the list holds "Ace" twice.
            Assert.Equal(new[] { "Ace", "Ace" }, nicknames);
        }

        [Fact]
        public void NewBestScoreGoesOnTheLocalBoardWithTheNickname()
        {
            var board = Get<ILeaderboardModel>();
            Get<IProfileModel>().Nickname = "Ace";

            HApi.Gameplay.SetCurrentScore(42);
            HApi.Gameplay.UpdateBestScore();

            var me = Assert.Single(board.LeaderboardData);
            // With only this score on the local board, the entry ranks first and is flagged as the
            // player's own.
            Assert.Equal(("Ace", 42, 1, true), (me.Nickname, me.Score, me.Rank, me.IsMine));
        }
    }
}
