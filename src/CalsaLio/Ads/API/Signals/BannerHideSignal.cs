using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// The banner was hidden.
    /// </summary>
    public class BannerHideSignal : HSignal
    {
    }
}
