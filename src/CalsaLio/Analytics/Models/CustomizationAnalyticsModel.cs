/*
 * Logs customization preset events: chosen, locked and unlocked. Init subscribes to the activated,
 * unlocked and unlock-failed signals. Unlocks are split by how the item was obtained, using the
 * IAP price in cents, the required video count or the economy price as the event value.
 * LogPresetUnlocked is public, so callers can log a price-based unlock with their own ST1 and ST2.
 */
using CalsaLio.API;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.Implementation.Configs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class CustomizationAnalyticsModel
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] IConfigService config;
        
        [Inject] IPaidItemsModel paidItemsModel;
        [Inject] IAdItemsModel adItemsModel;
        
        [Inject] OnCustomizationActivatedSignal onCustomizationActivated;
        [Inject] OnCustomizationUnlockedSignal onCustomizationUnlocked;
        [Inject] OnCustomizationUnlockFailedSignal onCustomizationUnlockFailed;

        public void Init()
        {
            onCustomizationActivated.AddListener(LogPresetChosen);
            onCustomizationUnlocked.AddListener(OnCustomizationUnlockedHandler);
            onCustomizationUnlockFailed.AddListener(LogPresetLocked);
        }

        /// <summary>
        /// When the item is missing from EconomyConfig, an error is logged but the event is still
        /// sent, with a value of 0.
        /// </summary>
        public void LogPresetUnlocked(CustomizationID customizationID, string st1, string st2)
        {
            var customizationItemData = config.GetConfig<EconomyConfig>().GetItemData(customizationID);
            if (customizationItemData == null)
            {
                Debug.LogErrorFormat("[CustomizationAnalyticsModel] Can't find data for item: {0}", customizationID);
            }

            var analyticsEvent = factory.CreateEvent("preset_unlocked")
                .ST1(st1)
                .ST2(st2)
                .Value(customizationItemData != null ? customizationItemData.price : 0)
                .Parameter("preset_id", customizationID.ToAnalytics());
            analytics.LogEvent(analyticsEvent);
        }

        void LogPresetUnlockedWithIap(CustomizationID customizationID)
        {
            // The product is found through the item's product id in ProductsConfig, and the event
            // value is that product's PriceCents.
            var productID = paidItemsModel.GetProductId(customizationID);
            var productsConfig = config.GetConfig<ProductsConfig>();
            var product = productsConfig.GetProductInfo(productID);
                
            var analyticsEvent = factory.CreateEvent("preset_unlocked")
                .ST1("menu")
                .ST2("custom")
                .ST3("with_iap")
                .Value(product.PriceCents)
                .Parameter("preset_id", customizationID.ToAnalytics());
            analytics.LogEvent(analyticsEvent);
        }
        
        void LogPresetUnlockedWithVideo(CustomizationID customizationID)
        {
            // The value is the total number of ads the item requires, not the number watched so
            // far.
            var totalCount = adItemsModel.GetAdsToWatchCount(customizationID); 
            var analyticsEvent = factory.CreateEvent("preset_unlocked")
                .ST1("menu")
                .ST2("custom")
                .ST3("for_video")
                .Value(totalCount)
                .Parameter("preset_id", customizationID.ToAnalytics());
            analytics.LogEvent(analyticsEvent);
        }

        void OnCustomizationUnlockedHandler(CustomizationID customizationID)
        {
            // Paid status is checked first, so an item that is both paid and an ad item is logged
            // as an IAP unlock. Anything else falls back to the economy price under menu/custom.
            if (paidItemsModel.IsPaidItem(customizationID))
            {
                LogPresetUnlockedWithIap(customizationID);
            }
            else if(adItemsModel.IsAdItem(customizationID))
            {
                LogPresetUnlockedWithVideo(customizationID);
            }
            else
            {
                LogPresetUnlocked(customizationID, "menu", "custom");
            }
        }

        void LogPresetChosen(CustomizationID customizationID)
        {
            // The value is a constant 1, so summing this event counts selections.
            var analyticsEvent = factory.CreateEvent("preset_chosen")
                .ST1("menu")
                .ST2("custom")
                .Value(1)
                .Parameter("preset_id", customizationID.ToAnalytics());
            analytics.LogEvent(analyticsEvent);
        }

        void LogPresetLocked(CustomizationID customizationID)
        {
            // The value is the economy price of the item the player failed to unlock.
            var analyticsEvent = factory.CreateEvent("preset_locked")
                .ST1("menu")
                .ST2("custom")
                .Value(config.GetConfig<EconomyConfig>().GetItemData(customizationID).price)
                .Parameter("preset_id", customizationID.ToAnalytics());
            analytics.LogEvent(analyticsEvent);
        }
    }
}
