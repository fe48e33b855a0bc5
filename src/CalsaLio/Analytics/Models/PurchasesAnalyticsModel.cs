/*
 * Turns purchase outcomes into analytics events: attempts arrive through the purchase-init signal
 * subscribed in Init, while success, failure, cancel, subscription, expiry and restore calls come
 * in directly. Each event is built by CreateAnalyticsEvent with ST1 set to a category, optional
 * ST2 and ST3, and a value in cents. Paid completions go through LogMonetizationEvent, and a
 * separate af_purchase event carries the dollar price.
 */
using System;
using CalsaLio.API;
using CalsaLio.Purchases.API;
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Purchases.API.Signals;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class PurchasesAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private OnPurchaseInitSignal purchaseInit;
        [Inject] private IPaidItemsModel paidItemsModel;

        public void Init()
        {
            purchaseInit.AddListener(OnPurchaseInitiated);
        }
        
        private void OnPurchaseInitiated(IProductInfo productInfo)
        {
            LogPurchaseEvent(productInfo, "attempt");
        }

        public void OnPurchaseSuccess(IProductInfo productInfo)
        {
            // Subscriptions are left to OnSubscriptionSuccess, which logs them with renewal and
            // free-trial details.
            if(productInfo.Type == IAPProductType.Subscription) return;
            
            LogPurchaseEvent(productInfo, "completed", true);
            LogAppsFlyerEvent(productInfo.PriceDollars);
        }

        public void OnSubscriptionSuccess(SubscriptionPurchaseData data)
        {
            LogSubscriptionCompletedEvent(data);
            
            // A paid subscription sends the revenue event; a free one sends only
            // trial_sub_started, limited to AppsFlyer.
            if(data.isPaid) LogAppsFlyerEvent(data.productInfo.PriceDollars);
            else LogAppsFlyerFreeSubscriptionEvent();
        }

        public void OnSubscriptionExpired(IProductInfo data)
        {
            // Expiry is logged as unsubscribe with value 0 and no ST3.
            AnalyticsEvent analyticsEvent = CreateAnalyticsEvent("unsubscribe", 
                "iap_purchase", 
                data.ShopId, 
                null,
                0);
            
            analytics.LogEvent(analyticsEvent);
        }
        
        private void LogSubscriptionCompletedEvent(SubscriptionPurchaseData data)
        {
            // ST3 separates a renewal from a purchase on the VIP screen; a free subscription
            // reports a value of 0 and is logged as a plain event, not a monetization event.
            AnalyticsEvent analyticsEvent = CreateAnalyticsEvent("completed",
                "iap_purchase",
                data.productInfo.ShopId,
                data.isRenewed ? "autorenew" : "vip_screen",
                data.isPaid ? data.productInfo.PriceCents : 0);

            if (data.isPaid)
            {
                analytics.LogMonetizationEvent(analyticsEvent, data.productInfo.PriceCents);
            }
            else
            {
                analytics.LogEvent(analyticsEvent);
            }
        }

        public void OnPurchaseFailure(IProductInfo productInfo, PurchaseFailureType failureType)
        {
            LogPurchaseEvent(productInfo, "failed");
        }

        public void OnPurchaseCancel(IProductInfo productInfo)
        {
            LogPurchaseEvent(productInfo, "cancelled");
        }

        public void OnGPPurchaseRestored(IProductInfo productInfo)
        {
            // Here the shop ID goes in ST3 and ST2 stays unset.
            AnalyticsEvent analyticsEvent = CreateAnalyticsEvent("restore_gp_iap_completed",
                "menu",
                null,
                productInfo.ShopId,
                productInfo.PriceCents);

            analytics.LogEvent(analyticsEvent);
        }
        
        private void LogPurchaseEvent(IProductInfo productInfo, string eventName, bool isMonetizationEvent = false)
        {
            // A null product logs nothing.
            if(productInfo == null) return;

            string st2;
            string st3;
            
            // Chooses ST2 and ST3 by product kind: subscriptions use the shop ID with
            // "vip_screen", paid customization items use an ST2 built from category and item with
            // "presets", and anything else uses only the shop ID.
            if(productInfo.Type == IAPProductType.Subscription)
            {
                st2 = productInfo.ShopId;
                st3 = "vip_screen";
            }
            else if (productInfo.IdType == ProductIdType.PaidItem)
            {
                // Maps the product ID back to the customization item it sells.
                CustomizationID customizationId = paidItemsModel.GetCustomizationId(productInfo.ProductId);
                
                st2 = AnalyticsCategory.IApPurchase.PaidItemSt2(customizationId.categoryID, customizationId.itemID); 
                st3 = "presets";
            }
            else
            {
                st2 = productInfo.ShopId;
                st3 = null;
            }

            AnalyticsEvent analyticsEvent = CreateAnalyticsEvent(eventName,
                "iap_purchase",
                st2,
                st3,
                productInfo.PriceCents);

            if (isMonetizationEvent)
            {
                analytics.LogMonetizationEvent(analyticsEvent, productInfo.PriceCents);
            }
            else
            {
                analytics.LogEvent(analyticsEvent);
            }
        }

        private AnalyticsEvent CreateAnalyticsEvent(string StandardEventName, string st1, string st2, string st3, int value)
        {
            AnalyticsEvent analyticsEvent = factory.CreateEvent(StandardEventName)
                .ST1(st1);
            
            // Null or empty ST2 and ST3 are left unset, while the value is always set, even when
            // it is 0.
            if(!string.IsNullOrEmpty(st2)) analyticsEvent.ST2(st2);
            if(!string.IsNullOrEmpty(st3)) analyticsEvent.ST3(st3);
            analyticsEvent.Value(value);

            return analyticsEvent;
        }

        /// <summary>
        /// Sent to every service with the currency fixed as USD, so the argument must already be in
        /// dollars.
        /// </summary>
        private void LogAppsFlyerEvent(double localizedPriceDollars)
        {
            analytics.LogEvent(AnalyticsEvent.Create("af_purchase")
                .Parameter("af_revenue", localizedPriceDollars)
                .Parameter("af_currency", "USD"),
                AnalyticsServiceType.Everything);
        }

        private void LogAppsFlyerFreeSubscriptionEvent()
        {
            analytics.LogEvent(AnalyticsEvent.Create("trial_sub_started"),
                AnalyticsServiceType.AppsFlyer);
        }
    }
}
