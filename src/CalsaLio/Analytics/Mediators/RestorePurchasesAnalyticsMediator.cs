/*
 * Turns a restore-purchases button click into one of two signals, which IOSRestoreAnalyticsModel
 * listens to and logs.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals.iOS;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class RestorePurchasesAnalyticsMediator : HButtonMediator<RestorePurchasesButton>
    {
        [Inject] OnRestoreClickSignal restoreClicked;
        [Inject] OnRestoreClickAfterRestoreSignal restoreClickedAfterRestore;
        
        [Inject] IOSRestoreAnalyticsModel restoreAnalyticsModel;
        
        protected override void OnClick()
        {
            // The flag becomes true once a restore completes and is kept in a BoolPP, so later
            // clicks are reported as clicks after a restore.
            if (restoreAnalyticsModel.IsPurchaseRestored)
            {
                restoreClickedAfterRestore.Dispatch();
            }
            else
            {
                restoreClicked.Dispatch();
            }
        }
    }
}
