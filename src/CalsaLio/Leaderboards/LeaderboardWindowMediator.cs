using CalsaLio.Profile.Avatars;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
	/// <summary>
	/// Fills the window's rows from the leaderboard model and refills them on every change.
	/// </summary>
	public class LeaderboardWindowMediator : HMediator<LeaderboardWindow>
	{
		[Inject] private ILeaderboardModel leaderboard;
		[Inject] private AvatarsFactory avatarsFactory;

		public override void OnRegister()
		{
			leaderboard.OnLeaderboardChange.AddListener(Refresh);
			Refresh();
		}

		public override void OnRemove()
		{
			leaderboard.OnLeaderboardChange.RemoveListener(Refresh);
		}

		private void Refresh()
		{
			var data = leaderboard.LeaderboardData;
			View.SetRowsCount(data.Count);
			for (int i = 0; i < data.Count; i++)
				View.Rows[i].Setup(data[i], avatarsFactory.GetAvatar(data[i].Avatar));
		}
	}
}
