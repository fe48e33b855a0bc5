using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.Continue
{
    /// <summary>
    /// Declines the continue offer.
    /// </summary>
    public class SkipContinueButton : HButton { }
}
