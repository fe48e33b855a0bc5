using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    /// <summary>
    /// Countdown tick: the part of the offer's time left, 1 to 0.
    /// </summary>
    public class OnContinueUpdateSignal : HSignal<float> { }
}
