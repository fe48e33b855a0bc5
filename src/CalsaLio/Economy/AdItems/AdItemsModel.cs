using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.AdItems.Signals;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Economy.AdItems
{
    /// <summary>
    /// Counts the rewarded videos watched for each ad item (kept in prefs) and unlocks the item
    /// when the count reaches the configured number.
    /// </summary>
    [UsedImplicitly]
    public class AdItemsModel : IAdItemsModel
    {
        [Inject] private IConfigService configService;
        [Inject] private IEconomyModel economy;
        [Inject] private IFullscreenAdsModel fullscreenAds;
        [Inject] private OnAdItemVideoStartedSignal onVideoStarted;
        [Inject] private OnAdItemVideoCompletedSignal onVideoCompleted;

        public event UnityAction<CustomizationID> OnChanged;

        private CustomizationID currentItem;

        /// <summary>
        /// Shows a video for the item; a video watched to the end counts towards it.
        /// </summary>
        public void UnlockItem(CustomizationID customizationID)
        {
            currentItem = customizationID;
            onVideoStarted.Dispatch(customizationID);
            fullscreenAds.TryShowAd(AdPlacement.AdItem, finished =>
            {
                if (finished)
                {
                    TryUnlockCurrentItem();
                }
            });
        }

        /// <summary>
        /// Counts one more watched video for the current item; instant unlocks it without one.
        /// </summary>
        public void TryUnlockCurrentItem(bool instant = false)
        {
            var watched = WatchedCount(currentItem);
            if (!instant)
            {
                watched.Value++;
                onVideoCompleted.Dispatch(currentItem);
            }

            if (instant || watched >= GetAdsToWatchCount(currentItem))
            {
                economy.UnlockCustomizationItem(currentItem);
            }

            OnChanged.Dispatch(currentItem);
        }

        public bool IsAdItem(CustomizationID customizationID) => GetItem(customizationID) != null;

        public int GetWatchedAdsCount(CustomizationID customizationID) => WatchedCount(customizationID);

        public int GetAdsToWatchCount(CustomizationID customizationID)
        {
            var item = GetItem(customizationID);
            return item == null ? 0 : item.AdsToWatch;
        }

        private AdItemsConfig.AdItemConfigData GetItem(CustomizationID customizationID)
        {
            var config = configService.GetConfig<AdItemsConfig>();
            return config == null ? null : config.Items.Find(i => i.CustomizationID.Equals(customizationID));
        }

        private static IntPP WatchedCount(CustomizationID id)
        {
            return new IntPP($"CalsaLio.AdItems.Watched.{id.categoryID}.{id.itemID}", 0);
        }
    }
}
