/*
 * Moves its VerticalPositionChanger view up by the banner's pixel height while a banner shows and
 * back to zero when it hides, listening to both signals from register until removal.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;

namespace CalsaLio.Ads.Implementation.Mediators
{
    /// <summary>
    /// Keeps its view above the banner while one shows.
    /// </summary>
    public class FittingPositionForBannerMediator : HMediator<VerticalPositionChanger>
    {
        [Inject] private BannerShowSignal bannerShowSignal;
        [Inject] private BannerHideSignal bannerHideSignal;
        [Inject] private IBannerAdsModel bannerAdsModel;

        public override void OnRegister()
        {
            bannerShowSignal.AddListener(OnBannerShow);
            bannerHideSignal.AddListener(OnBannerHide);
            // A banner that showed before this view registered sends no new signal, so the stored
            // height is applied here; without it the view would overlap the banner until the next
            // show.
            if (bannerAdsModel.IsBannerShown)
                View.SetOffset(bannerAdsModel.LastShownBannerHeight);
        }

        public override void OnRemove()
        {
            bannerShowSignal.RemoveListener(OnBannerShow);
            bannerHideSignal.RemoveListener(OnBannerHide);
        }

        private void OnBannerShow(AdShowData data, float pxHeight) => View.SetOffset(pxHeight);

        private void OnBannerHide() => View.SetOffset(0);
    }
}
