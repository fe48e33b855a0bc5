using System;

namespace CalsaLio.Leaderboards
{
    /// <summary>
    /// One row of the board.
    /// </summary>
    [Serializable]
    public class LeaderboardNodeData
    {
        public string Uid;
        public string Nickname;
        public int Avatar;
        public int Score;
        public int Rank;
        public bool IsMine;
    }
}
