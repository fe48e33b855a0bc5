using System;
using System.Collections.Generic;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Purchases.Implementation.Configs;
using Game.Tests.Economy;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests.Purchases
{
    /// <summary>
    /// A test's own StoreStandIn call plays the store's part; Application.isEditor runs the editor path, where the
    /// model takes a purchase without validating its receipt.
    /// </summary>
    public class PurchasesTests : CoreAppTests
    {
        private static IPurchasesModel Purchases => Get<IPurchasesModel>();
        private static IEconomyModel Economy => Get<IEconomyModel>();

        private static void StartStore()
        {
            StartApp();
            Engine.Step();
        }

        [Fact]
        public void TheStoreStartsWithTheConfiguredCatalogue()
        {
            StoreStandIn.SetPrice("vip", 4.99m, "EUR");
            StartApp();
            var ready = 0;
            HApi.Purchases.OnInitialized += () => ready++;
            Assert.False(Purchases.IsProductAvailable("magnet"));

            Engine.Step();

            Assert.Equal(1, ready);
            Assert.True(Purchases.IsProductAvailable("magnet"));
            Assert.True(Purchases.IsProductAvailable(ProductIdType.RemoveAds));
            Assert.Equal("EUR 4.99", Purchases.GetLocalizedPrice("vip", true));
            Assert.Equal(SubscriptionStatus.New, Purchases.GetSubscriptionStatus("vip"));
        }

        [Fact]
        public void APaidItemIsUnlockedAndEquippedWhenPaid()
        {
            Application.isEditor = true;
            StartStore();
            var success = new List<IProductInfo>();
            Get<OnPurchaseSuccessSignal>().AddListener(success.Add);

            HApi.Purchases.BuyProduct("skin_paid");
            StoreStandIn.Pay();

            Assert.Equal("skin_paid", Assert.Single(success).ProductId);
            Assert.Equal("skin_paid", Economy.GetActiveCustomizationItemID("skin"));
        }

        [Fact]
        public void PaidRemoveAdsTurnsAdsOff()
        {
            Application.isEditor = true;
            StartStore();

            Purchases.BuyProduct(ProductIdType.RemoveAds);
            StoreStandIn.Pay();

            Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
        }

        [Fact]
        public void APaymentWhoseReceiptFailsValidationIsNoSuccess()
        {
            StartStore();
            var success = 0;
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
            Purchases.BuyProduct("magnet");
            Engine.Step();

            Assert.Equal(new[] { PurchaseFailureType.ExistingPurchasePending }, failures);
            Assert.Equal(new[] { "skin_paid" }, cancels);
            Purchases.BuyProduct("magnet");
            Engine.Step();
            Assert.Equal(new[] { "skin_paid", "magnet" }, cancels);
        }

        [Fact]
        public void ARestoreGrantsEachOwnedProductOnce()
        {
            Application.isEditor = true;
            StoreStandIn.Own("skin_paid");
            StoreStandIn.Own("remove_ads");
            StartApp();
            var restored = new List<string>();
            var unlocked = new List<string>();
            Get<OnPurchaseRestoreSignal>().AddListener(p => restored.Add(p.ProductId));
            Economy.OnCustomizationUnlocked.AddListener(id => unlocked.Add(id.itemID));

            Engine.Step();
            Engine.Step();

            Assert.Equal(new[] { "remove_ads", "skin_paid" }, restored);
            Assert.Equal(new[] { "skin_paid" }, unlocked);
            Assert.Equal("skin_0", Economy.GetActiveCustomizationItemID("skin"));
            Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
            Assert.True(Purchases.IsPurchaseRestored);
        }

        [Fact]
        public void ARefundLocksThePaidItemAgainAndTurnsAdsBackOn()
        {
            Application.isEditor = true;
            StartStore();
            Purchases.BuyProduct("skin_paid");
            StoreStandIn.Pay();
            Get<IAdsEnabledModel>().EnableAds(false);
            var products = Get<IConfigService>().GetConfig<ProductsConfig>();

            Get<OnRefundProductSignal>().Dispatch(products.GetProductInfo("skin_paid"));
            Get<OnRefundProductSignal>().Dispatch(products.GetProductInfo(ProductIdType.RemoveAds));

            Assert.False(Economy.IsCustomizationItemUnlocked(new CustomizationID("skin", "skin_paid")));
            Assert.Equal("skin_0", Economy.GetActiveCustomizationItemID("skin"));
            Assert.True(Get<IAdsEnabledModel>().AreAdsEnabled);
        }

        [Fact]
        public void ASubscriptionStartsItsTrialWhenBought()
        {
            Application.isEditor = true;
            StartStore();
            var bought = new List<SubscriptionPurchaseData>();
            Get<OnSubscriptionPurchasedSignal>().AddListener(bought.Add);

            HApi.Purchases.BuyProduct("vip");
            StoreStandIn.Pay();

            var data = Assert.Single(bought);
            Assert.False(data.isPaid || data.isRenewed);
            Assert.Equal(SubscriptionStatus.Active, HApi.Purchases.GetSubscriptionStatus("vip"));
            Assert.True(HApi.Purchases.IsSubscriptionInTrialMode("vip"));
            Assert.Equal(3, HApi.Purchases.GetSubscriptionTrialPeriod("vip"));
            Assert.InRange((HApi.Purchases.GetSubscriptionExpirationDate("vip") - DateTime.UtcNow).TotalHours, 71, 72);
        }
    }
}
