/*
 * The scene component that creates a GameplayUIContext for this UI.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI
{
    public class GameplayUIContextView : HContextView<GameplayUIContext>
    {
    }
}
