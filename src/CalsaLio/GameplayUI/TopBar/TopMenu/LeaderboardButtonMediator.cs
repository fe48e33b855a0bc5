/*
 * Opens a new leaderboard window on each click.
 */
using CalsaLio.Leaderboards;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
    public class LeaderboardButtonMediator : HButtonMediator<LeaderboardButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick() => windowFactory.CreateWindow<LeaderboardWindow>().Show(0);
    }
}
