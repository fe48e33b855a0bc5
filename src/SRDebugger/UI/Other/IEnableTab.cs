/*
 * Exposes a read-only enabled flag for a debugger UI tab.
 */
namespace SRDebugger.UI.Other
{
    public interface IEnableTab
    {
        bool IsEnabled { get; }
    }
}
