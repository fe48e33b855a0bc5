using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands
{
    /// <summary>
    /// Offers an interstitial at game end; the pacing decides whether one shows.
    /// </summary>
    public class ShowInterstitialCommand : HCommand
    {
        [Inject] private InterstitialsDisplayModel interstitialsDisplayModel;

        public override void Execute()
        {
            interstitialsDisplayModel.TryShowAd(AdPlacement.Default, null);
        }
    }
}
