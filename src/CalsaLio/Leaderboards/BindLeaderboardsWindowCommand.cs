using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
	/// <summary>
	/// Binds the leaderboard window to the mediator that fills its list.
	/// </summary>
	public class BindLeaderboardsWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<LeaderboardWindow>().ToMediator<LeaderboardWindowMediator>();
		}
	}
}
