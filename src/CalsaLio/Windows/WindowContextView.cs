/*
 * Scene view whose HContextView base is typed to WindowContext.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Context;

namespace CalsaLio.Windows
{
    public class WindowContextView : HContextView<WindowContext>
    {
    }
}
