/*
 * Declares leaderboard state as a list of nodes with a change signal. Init takes a user ID, and
 * setters update this player's best score, nickname and avatar number.
 */
using System.Collections.Generic;

namespace CalsaLio.Leaderboards
{
    public interface ILeaderboardModel
    {
        List<LeaderboardNodeData> LeaderboardData { get; }
        OnLeaderboardChangeSignal OnLeaderboardChange { get; }
        void Init(string uid);
        void SetMyBestScore(int score, string nickname, int avatar);
        void SetMyNickname(string nickname);
        void SetMyAvatar(int avatar);
    }
}
