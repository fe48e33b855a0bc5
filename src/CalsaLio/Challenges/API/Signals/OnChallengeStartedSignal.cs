using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    /// <summary>
    /// A challenge started; carries its id.
    /// </summary>
    public class OnChallengeStartedSignal : HSignal<string>
    {
    }
}
