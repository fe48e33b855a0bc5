using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    /// <summary>
    /// The board's entries changed.
    /// </summary>
    public class OnLeaderboardChangeSignal : HSignal
    {
    }
}
