using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    /// <summary>
    /// The continue offer's countdown started.
    /// </summary>
    public class OnContinueStartSignal : HSignal { }
}
