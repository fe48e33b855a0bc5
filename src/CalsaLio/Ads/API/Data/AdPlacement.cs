/*
 * Ad placements; Restart is pinned to 5, so 4 goes unused and Banner becomes 6, FreeLetter 7, and
 * so on.
 */
namespace CalsaLio.Ads.API.Data
{
    public enum AdPlacement
    {
        Default,
        Continue,
        Currency,
        Custom,
        Restart = 5,
        Banner,
        FreeLetter,
        SpeedUpWordTimer,
        AdItem,
    }
}
