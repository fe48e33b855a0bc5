using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    /// <summary>
    /// The game completed the active challenge.
    /// </summary>
    public class ChallengeCompleteSignal : HSignal
    {
    }
}
