/*
 * An empty gameplay button type, so the leaderboard button can be bound to its own mediator.
 */
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
    public class LeaderboardButton : GameplayUIButton { }
}
