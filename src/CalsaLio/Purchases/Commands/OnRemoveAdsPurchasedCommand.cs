/*
 * Turns ads off when the purchased or restored product is RemoveAds. The success and restore
 * chains both run it, and it ignores every other IdType.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Purchases.Commands
{
    public class OnRemoveAdsPurchasedCommand : HCommand
    {
        [Inject] private IProductInfo productInfo;
        [Inject] private IAdsEnabledModel adsModel;

        public override void Execute()
        {
            if (productInfo.IdType == ProductIdType.RemoveAds)
            {
                adsModel.EnableAds(false);
                Debug.Log($"[{nameof(OnRemoveAdsPurchasedCommand)}] RemoveAds Purchased");
            }
        }
    }
}
