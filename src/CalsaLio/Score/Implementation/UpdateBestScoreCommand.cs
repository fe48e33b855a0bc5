/*
 * Updates the best score and, only when it rose, sends it to the leaderboard with the profile's
 * nickname and avatar.
 */
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Strange;
using UnityEngine;
using CalsaLio.Score.API;

namespace CalsaLio.Score.Implementation
{
	public class UpdateBestScoreCommand : HCommand
	{
		[Inject]
		private IScoreModel score;
		[Inject]
		private ILeaderboardModel leaderboard;
		[Inject]
		private IProfileModel profile;
		
		public override void Execute()
		{
			if (score.TryUpdateBestScore())
			{
				leaderboard.SetMyBestScore(score.BestScore, profile.Nickname, profile.Avatar);
			}
		}
	}
}
