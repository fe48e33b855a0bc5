using System;
using System.Collections.Generic;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    /// <summary>
    /// The leaderboard server is not part of the game, so the board is kept in prefs: one row per
    /// user id that played on this device, ranked by best score.
    /// </summary>
    [UsedImplicitly]
    public class LeaderboardModel : ILeaderboardModel
    {
        private const string BOARD_KEY = "CalsaLio.Leaderboards.Board";

        [Inject] public OnLeaderboardChangeSignal OnLeaderboardChange { get; private set; }

        private string uid;

        public List<LeaderboardNodeData> LeaderboardData { get; private set; } = new List<LeaderboardNodeData>();

        public void Init(string uid)
        {
            this.uid = uid;
            LeaderboardData = JsonUtility.FromJson<Board>(HPlayerPrefs.GetString(BOARD_KEY, "{}")).rows;
            Save();
        }

        public void SetMyBestScore(int score, string nickname, int avatar)
        {
            var me = Mine();
            me.Score = score;
            me.Nickname = nickname;
            me.Avatar = avatar;
            Save();
        }

        public void SetMyNickname(string nickname)
        {
            Mine().Nickname = nickname;
            Save();
        }

        public void SetMyAvatar(int avatar)
        {
            Mine().Avatar = avatar;
            Save();
        }

        private LeaderboardNodeData Mine()
        {
            var me = LeaderboardData.Find(n => n.Uid == uid);
            if (me == null)
                LeaderboardData.Add(me = new LeaderboardNodeData { Uid = uid });
            return me;
        }

        /// <summary>
        /// Ranks the rows from the best score down, keeps them and reports the change.
        /// </summary>
        private void Save()
        {
            LeaderboardData.Sort((a, b) => b.Score.CompareTo(a.Score));
            for (var i = 0; i < LeaderboardData.Count; i++)
            {
                LeaderboardData[i].Rank = i + 1;
                LeaderboardData[i].IsMine = LeaderboardData[i].Uid == uid;
            }
            HPlayerPrefs.SetString(BOARD_KEY, JsonUtility.ToJson(new Board { rows = LeaderboardData }));
            OnLeaderboardChange.Dispatch();
        }

        [Serializable]
        private class Board
        {
            public List<LeaderboardNodeData> rows = new List<LeaderboardNodeData>();
        }
    }
}
