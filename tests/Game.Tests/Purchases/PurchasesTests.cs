/*
 * Tests for the purchase flow: the store's configured catalogue, what success, restore and refund
 * signals do to items and ads, how a pending purchase blocks a second one, and what a subscription
 * trial logs. Most tests only call RunCore and dispatch the model's signals by hand. The two tests
 * that call BuyProduct and StoreStandIn.Pay start with RunCore(3) through StartStore. Purchases
 * and Economy fetch their models through Get each time they are used.
 */
using System.Collections.Generic;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Economy;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests.Purchases
{
    /// <summary>
    /// A test's own StoreStandIn call plays the store's part; its receipts fail validation, so what follows a purchase
    /// begins with the signals the model dispatches for a validated one.
    /// </summary>
    public class PurchasesTests : AppTests
    {
        private static IPurchasesModel Purchases => Get<IPurchasesModel>();
        private static IEconomyModel Economy => Get<IEconomyModel>();

        private static void StartStore() => RunCore(3);

        [Fact]
        public void TheStoreStartsWithTheConfiguredCatalogue()
        {
            RunCore();
            var ready = 0;
            // Counting OnInitialized shows the store becomes ready after exactly one engine step
            // and not before it.
            HApi.Purchases.OnInitialized += () => ready++;
            Assert.False(Purchases.IsProductAvailable("magnet"));

            Engine.Step();

            Assert.Equal(1, ready);
            Assert.True(Purchases.IsProductAvailable("magnet"));
            Assert.True(Purchases.IsProductAvailable(ProductIdType.RemoveAds));
            // After the step, prices and the vip status New come from the configured catalogue.
            Assert.Equal("USD 4.99", Purchases.GetLocalizedPrice("vip", true));
            Assert.Equal(SubscriptionStatus.New, Purchases.GetSubscriptionStatus("vip"));
        }

        [Fact]
        public void APaidItemIsUnlockedAndEquippedWhenPaid()
        {
            RunCore();

            // A success for skin_paid must both unlock it and make it the active skin.
            Get<OnPurchaseSuccessSignal>().Dispatch(Product("skin_paid"));

            Assert.Equal("skin_paid", Economy.GetActiveCustomizationItemID("skin"));
        }

        [Fact]
        public void PaidRemoveAdsTurnsAdsOff()
        {
            RunCore();

            Get<OnPurchaseSuccessSignal>().Dispatch(Product("remove_ads"));

            Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
        }

        [Fact]
        public void APaymentWhoseReceiptFailsValidationIsNoSuccess()
        {
            StartStore();
            var success = 0;
            // Any success signal would raise this count, and it must stay 0 because the receipt
            // from Pay fails validation.
            Get<OnPurchaseSuccessSignal>().AddListener(p => success++);

            Purchases.BuyProduct("skin_paid");
            StoreStandIn.Pay();

            Assert.Equal(0, success);
            Assert.False(Economy.IsCustomizationItemUnlocked(new CustomizationID("skin", "skin_paid")));
        }

        [Fact]
        public void APurchaseInProgressBlocksASecondThenIsAnsweredUnpaid()
        {
            StartStore();
            var failures = new List<PurchaseFailureType>();
            var cancels = new List<string>();
            Get<OnPurchaseFailureSignal>().AddListener((p, type) => failures.Add(type));
            Get<OnPurchaseCancelSignal>().AddListener(p => cancels.Add(p.ProductId));

            Purchases.BuyProduct("skin_paid");
            // While skin_paid is pending, buying magnet fails with ExistingPurchasePending. The
            // step answers skin_paid as a cancel, and a magnet bought after that is cancelled in
            // turn.
            Purchases.BuyProduct("magnet");
            Engine.Step();

            Assert.Equal(new[] { PurchaseFailureType.ExistingPurchasePending }, failures);
            Assert.Equal(new[] { "skin_paid" }, cancels);
            Purchases.BuyProduct("magnet");
            Engine.Step();
            Assert.Equal(new[] { "skin_paid", "magnet" }, cancels);
        }

        [Fact]
        public void ARestoreUnlocksThePaidItemUnequippedAndTurnsAdsOff()
        {
            RunCore();
            var unlocked = new List<string>();
            // Only item unlocks are recorded, so the remove_ads restore adds nothing here while it
            // still turns ads off.
            Economy.OnCustomizationUnlocked.AddListener(id => unlocked.Add(id.itemID));

            Get<OnPurchaseRestoreSignal>().Dispatch(Product("remove_ads"));
            Get<OnPurchaseRestoreSignal>().Dispatch(Product("skin_paid"));

            Assert.Equal(new[] { "skin_paid" }, unlocked);
            // A restore unlocks skin_paid without equipping it, so the active skin stays skin_0.
            Assert.Equal("skin_0", Economy.GetActiveCustomizationItemID("skin"));
            Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
        }

        [Fact]
        public void ARefundLocksThePaidItemAgainAndTurnsAdsBackOn()
        {
            RunCore();
            Get<OnPurchaseSuccessSignal>().Dispatch(Product("skin_paid"));
            // Ads are turned off by hand so the remove_ads refund has something to undo.
            Get<IAdsEnabledModel>().EnableAds(false);

            Get<OnRefundProductSignal>().Dispatch(Product("skin_paid"));
            Get<OnRefundProductSignal>().Dispatch(Product("remove_ads"));

            Assert.False(Economy.IsCustomizationItemUnlocked(new CustomizationID("skin", "skin_paid")));
            Assert.Equal("skin_0", Economy.GetActiveCustomizationItemID("skin"));
            Assert.True(Get<IAdsEnabledModel>().AreAdsEnabled);
        }

        [Fact]
        public void ABoughtSubscriptionTrialIsReportedWithNoRevenue()
        {
            RunCore();

            // Log captures what is logged during the dispatch. A trial must report value 0 and the
            // trial event, and no purchase revenue event.
            string log = Log(() => Get<OnSubscriptionPurchasedSignal>().Dispatch(new SubscriptionPurchaseData { productInfo = Product("vip") }));

            Assert.Contains("st3=vip_screen, value=0", log);
            Assert.Contains("[AppsFlyer] trial_sub_started", log);
            Assert.DoesNotContain("af_purchase", log);
        }
    }
}
