using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    /// <summary>
    /// The continue offer ended, taken or not.
    /// </summary>
    public class OnContinueCompleteSignal : HSignal { }
}
