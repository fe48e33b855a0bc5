/*
 * Undoes OnRemoveAdsPurchasedCommand on refund by turning ads back on, but only for a RemoveAds
 * product. The entry log is written for every refund, before the type check.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Purchases.Commands
{
    public class RefundNoAdsCommand : HCommand
    {
        [Inject] private IProductInfo productInfo;
        [Inject] private IAdsEnabledModel adsEnabledModel;

        public override void Execute()
        {
            Debug.Log($"[{nameof(RefundNoAdsCommand)}] Command Execute");
            if (productInfo.IdType != ProductIdType.RemoveAds) return;
            
            adsEnabledModel.EnableAds(true);
        }
    }
}
