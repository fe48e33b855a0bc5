using CalsaLio.Profile;
using CalsaLio.Score.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    /// <summary>
    /// Puts this device's player on the board with the best score, and keeps the nickname and
    /// avatar there up to date.
    /// </summary>
    public class InitLeaderboardCommand : HCommand
    {
        [Inject] private ILeaderboardModel leaderboard;
        [Inject] private IProfileModel profile;
        [Inject] private IScoreModel score;

        public override void Execute()
        {
            leaderboard.Init(SystemInfo.deviceUniqueIdentifier);
            leaderboard.SetMyBestScore(score.BestScore, profile.Nickname, profile.Avatar);
            profile.OnNickname.AddListener(leaderboard.SetMyNickname);
            profile.OnAvatar.AddListener(leaderboard.SetMyAvatar);
        }
    }
}
