using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    /// <summary>
    /// A rewarded ad sped up the next-word timer.
    /// </summary>
    public class OnSpeedItUpExecutedSignal : HSignal
    {
    }
}
