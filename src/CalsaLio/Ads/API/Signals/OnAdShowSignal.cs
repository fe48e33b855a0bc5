using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// An ad starts; the loader shows while it plays.
    /// </summary>
    public class OnAdShowSignal : HSignal<AdShowData>
    {
    }
}
