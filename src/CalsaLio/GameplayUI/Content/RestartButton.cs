/*
 * An empty gameplay button type, so the restart button can be bound to its own mediator.
 */
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.Content
{
    public class RestartButton : GameplayUIButton { }
}
