using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands
{
    /// <summary>
    /// Hands the ads models to the on/off state and shows the banner while ads are on.
    /// </summary>
    public class InitAdsCommand : HCommand
    {
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private IBannerAdsModel bannerAdsModel;

        public override void Execute()
        {
            adsEnabledModel.Init(fullscreenAdsModel, bannerAdsModel);
            bannerAdsModel.CreateBanner();
        }
    }
}
