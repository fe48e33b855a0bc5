/*
 * Banner model that creates and destroys the banner and reports its visibility and last height.
 */
namespace CalsaLio.Ads.API.Models
{
    public interface IBannerAdsModel : IBaseAdsModel
    {
        bool IsBannerShown { get; }
        float LastShownBannerHeight { get; }
        
        void CreateBanner();
        void DestroyBanner();
    }
}
