using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    /// <summary>
    /// A rewarded ad gave a free letter.
    /// </summary>
    public class OnFreeLetterExecutedSignal : HSignal
    {
    }
}
