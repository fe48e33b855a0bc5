using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// A banner showed, with its height in pixels.
    /// </summary>
    public class BannerShowSignal : HSignal<AdShowData, float>
    {
    }
}
