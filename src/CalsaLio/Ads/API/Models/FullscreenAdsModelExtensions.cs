using CalsaLio.Ads.API.Data;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Ads.API.Models
{
    public static class FullscreenAdsModelExtensions
    {
        /// <summary>
        /// Shows the ad and tells onComplete whether it finished (false at once when none shows).
        /// Returns whether an ad or a free reward started.
        /// </summary>
        public static bool TryShowAd(this IFullscreenAdsModel model, AdPlacement placement, UnityAction<bool> onComplete)
        {
            System.Action<AdResultData> listener = null;
            listener = result =>
            {
                if (result.placement != placement) return;
                model.OnAdComplete.RemoveListener(listener);
                onComplete.Dispatch(result.result == AdResult.Finished);
            };
            // Listens first: a free reward completes inside TryShowAd.
            model.OnAdComplete.AddListener(listener);
            if (model.TryShowAd(placement)) return true;
            model.OnAdComplete.RemoveListener(listener);
            onComplete.Dispatch(false);
            return false;
        }
    }
}
