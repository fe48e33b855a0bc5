/*
 * Adds two developer-panel entries that create or destroy the banner ad through the injected
 * banner model. Each entry is a named callback handed to the base command's AddCustomAction.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Development.Implementation.Commands;

namespace CalsaLio.Development.Context
{
    public class AddBannerActions : DevActionCommand
    {
        /// <summary>
        /// Filled by injection. Both callbacks use it, so it must be set before either button is
        /// pressed.
        /// </summary>
        [Inject] private IBannerAdsModel bannerAdsModel;

        protected override void AddActions()
        {
            AddCustomAction("Create Banner", CreateBanner);
            AddCustomAction("Destroy Banner", DestroyBanner);
        }

        private void CreateBanner()
        {
            bannerAdsModel.CreateBanner();
        }

        private void DestroyBanner()
        {
            bannerAdsModel.DestroyBanner();
        }
    }
}
