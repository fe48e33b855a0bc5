/*
 * Logs the iOS restore-purchases flow and remembers whether a restore has completed. Init
 * subscribes to four signals: the two click variants dispatched by the restore button mediator,
 * plus failure and completion. Every event is sent under menu/options. Only completion adds the
 * product's shop id as ST3 and its price in cents as the value. Completion also sets the stored
 * restored flag, which the button mediator reads to pick its click signal.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals.iOS;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class IOSRestoreAnalyticsModel
    {
        [Inject] IAnalyticsService analytics;
        [Inject] AnalyticsEventFactory factory;
        
        [Inject] OnRestoreClickAfterRestoreSignal iosRestoreClickAfterRestore;
        [Inject] OnRestoreClickSignal iosRestoreClick;
        [Inject] OnIOSRestoreCompleteSignal iosRestoreComplete;
        [Inject] OnIOSRestoreFailureSignal iosRestoreFailure;

        /// <summary>
        /// Defaults to false, and this class only ever sets it to true.
        /// </summary>
        readonly BoolPP isPurchaseRestored = new BoolPP("CalsaLio.Analytics.isPurchaseRestored", false);

        public bool IsPurchaseRestored
        {
            get => isPurchaseRestored;
            private set => isPurchaseRestored.Value = value;
        }

        public void Init()
        {
            iosRestoreClickAfterRestore.AddListener(OnIOSRestoreClickedAfterRestore);
            iosRestoreClick.AddListener(OnIOSRestoreClicked);
            iosRestoreFailure.AddListener(OnIOSRestoreFailed);
            iosRestoreComplete.AddListener(OnIOSRestoreCompleted);
        }
        
        void OnIOSRestoreClickedAfterRestore()
        {
            OnIOSRestoreEvent("restore_ios_iap_clicked_after_restore");
        }
        
        void OnIOSRestoreClicked()
        {
            OnIOSRestoreEvent("restore_ios_iap_clicked");
        }
        
        void OnIOSRestoreFailed()
        {
            OnIOSRestoreEvent("restore_ios_iap_failed");
        }
        
        void OnIOSRestoreCompleted(IProductInfo productInfo)
        {
            OnIOSRestoreEvent("restore_ios_iap_completed", productInfo);
            IsPurchaseRestored = true;
        }

        void OnIOSRestoreEvent(string eventName, IProductInfo productInfo = null)
        {
            // Without product info, both optional fields are null, and LogAnalytics leaves ST3 and
            // Value unset instead of sending empty values.
            LogAnalytics(eventName, "menu", "options", productInfo == null ? null: productInfo.ShopId, 
                productInfo == null ? (int?)null: productInfo.PriceCents);
        }

        void LogAnalytics(string StandardEventName, string st1, string st2, string st3, int? value)
        {
            AnalyticsEvent analyticsEvent = factory.CreateEvent(StandardEventName).ST1(st1).ST2(st2);
            if (st3 != null)
            {
                analyticsEvent.ST3(st3);
            }
            if (value != null)
            {
                analyticsEvent.Value((int)value);
            }
            analytics.LogEvent(analyticsEvent);
        }
    }
}
