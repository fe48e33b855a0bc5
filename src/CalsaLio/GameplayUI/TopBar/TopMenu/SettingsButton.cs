/*
 * An empty gameplay button type, so the settings button can be bound to its own mediator.
 */
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
    public class SettingsButton : GameplayUIButton { }
}
