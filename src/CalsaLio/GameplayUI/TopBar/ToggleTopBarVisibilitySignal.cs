/*
 * A parameterless signal that flips the top bar between shown and hidden.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    public class ToggleTopBarVisibilitySignal : HSignal { }
}
