/*
 * An empty gameplay button type, so the more-games button can be bound to its own mediator.
 */
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
    public class MoreGamesButton : GameplayUIButton { }
}
