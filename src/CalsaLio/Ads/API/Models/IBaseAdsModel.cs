/*
 * Members shared by the fullscreen and banner ad models.
 */
namespace CalsaLio.Ads.API.Models
{
    public interface IBaseAdsModel
    {
        void SetConsent(bool consent);
        void ResetCallbacks();
    }
}
