/*
 * Checks the economy models on the Core scene alone. It covers soft currency and its signal,
 * buying and activating customization items, and locked and blocked items. It also covers ad items
 * unlocked by rewarded videos, the timed retention bonus, and how an item listed in two economy
 * configs is resolved.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.AdItems;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.AdItems.Signals;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.PaidItems.API;
using MoPub;
using UnityEngine;
using Xunit;

namespace Game.Tests.Economy
{
    public class EconomyTests : AppTests
    {
        /// <summary>
        /// In these tests skin_1 costs 100 coins, and trail_ad needs three rewarded videos to
        /// unlock.
        /// </summary>
        private static readonly CustomizationID skin1 = new CustomizationID("skin", "skin_1");
        private static readonly CustomizationID trailAd = new CustomizationID("trail", "trail_ad");

        /// <summary>
        /// Every test starts with the Core context built and its init commands run, with no other
        /// scene loaded.
        /// </summary>
        public EconomyTests() => RunCore();

        [Fact]
        public void SoftCurrencyIsKeptInPrefsAndSignalledOnEveryChange()
        {
            var economy = Get<IEconomyModel>();
            var deltas = new List<int>();
            economy.OnSoftCurrency.AddListener(data => deltas.Add(data.delta));

            HApi.Economy.AddSoftCurrency(120);
            // Removing more than the balance fails with no change and no signal. Only +120 and -30
            // are recorded, and 120 - 30 leaves 90.
            Assert.False(HApi.Economy.TryRemoveSoftCurrency(130));
            Assert.True(HApi.Economy.TryRemoveSoftCurrency(30));

            PlayerPrefs.Reload();
            Assert.Equal(90, economy.SoftCurrency);
            Assert.Equal(new[] { 120, -30 }, deltas);
        }

        [Fact]
        public void DefaultsAreActiveAndAnItemIsPaidForOnce()
        {
            var economy = Get<IEconomyModel>();
            Assert.Equal("skin_0", economy.GetActiveCustomizationItemID("skin"));
            var unlocked = new List<CustomizationID>();
            economy.OnCustomizationUnlocked.AddListener(unlocked.Add);
            economy.SoftCurrency = 150;

            // The first activation pays 100 of the 150 coins. Going back to skin_0 and again to
            // skin_1 costs nothing, so 50 remain and the unlock signal fires once.
            Assert.True(economy.TrySetActiveCustomizationItem(skin1));
            Assert.True(economy.TrySetActiveCustomizationItem(new CustomizationID("skin", "skin_0")));
            Assert.True(economy.TrySetActiveCustomizationItem(skin1));

            Assert.Equal(50, economy.SoftCurrency);
            Assert.Equal("skin_1", economy.GetActiveCustomizationItemID("skin"));
            Assert.Single(unlocked);
        }

        [Fact]
        public void ActivatingALockedItemWithoutTheCoinsFailsWithItsSignal()
        {
            var economy = Get<IEconomyModel>();
            var failed = new List<CustomizationID>();
            economy.OnCustomizationUnlockFailed.AddListener(failed.Add);
            economy.SoftCurrency = 99;

            // 99 coins are one short of skin_1's 100, so activation fails, sends the failed signal
            // and takes no coins.
            Assert.False(economy.TrySetActiveCustomizationItem(skin1));

            Assert.Equal(new[] { skin1 }, failed);
            Assert.False(economy.IsCustomizationItemUnlocked(skin1));
            Assert.Equal(99, economy.SoftCurrency);
            Assert.Equal("skin_0", economy.GetActiveCustomizationItemID("skin"));
        }

        [Fact]
        public void LockingTheActiveItemActivatesAnotherOfItsCategory()
        {
            var economy = Get<IEconomyModel>();
            economy.SoftCurrency = 100;
            economy.TrySetActiveCustomizationItem(skin1);
            var activated = new List<string>();
            economy.OnCustomizationActivated.AddListener(id => activated.Add(id.itemID));

            // Locking the active skin_1 activates skin_0 in its place, and that is the only
            // activation signalled.
            economy.LockCustomizationItem(skin1);

            Assert.False(economy.IsCustomizationItemUnlocked(skin1));
            Assert.Equal(new[] { "skin_0" }, activated);
            Assert.Equal("skin_0", economy.GetActiveCustomizationItemID("skin"));
        }

        [Fact]
        public void ABlockedItemStaysLockedWhateverTheCoins()
        {
            var economy = Get<IEconomyModel>();
            var vipSkin = new CustomizationID("skin", "skin_vip");
            economy.SoftCurrency = 1000;

            // skin_vip fails even with 1000 coins, and no coins are taken.
            Assert.False(economy.TrySetActiveCustomizationItem(vipSkin));

            Assert.False(economy.IsCustomizationItemUnlocked(vipSkin));
            Assert.Equal(1000, economy.SoftCurrency);
        }

        [Fact]
        public void AnAdItemUnlocksAfterItsRewardedVideos()
        {
            var economy = Get<IEconomyModel>();
            var adItems = Get<IAdItemsModel>();
            var started = new List<CustomizationID>();
            var completed = new List<CustomizationID>();
            Get<OnAdItemVideoStartedSignal>().AddListener(started.Add);
            Get<OnAdItemVideoCompletedSignal>().AddListener(completed.Add);

            for (int i = 0; i < 3; i++)
            {
                Assert.False(economy.IsCustomizationItemUnlocked(trailAd));
                // Each round loads an ad for the AdItem placement, asks to unlock the item (which
                // shows the ad), and closes the ad as finished. The item stays locked until the
                // third video completes.
                AdNetwork.Fill("AdItem");
                adItems.UnlockItem(trailAd);
                AdNetwork.Close(AdEnd.Finished);
            }

            Assert.True(economy.IsCustomizationItemUnlocked(trailAd));
            Assert.Equal(3, adItems.GetWatchedAdsCount(trailAd));
            Assert.Equal(3, started.Count);
            Assert.Equal(3, completed.Count);
        }

        [Fact]
        public void ARetentionBonusIsReadyAfterItsWaitIsCollectedOnceThenTheNextWaitStarts()
        {
            var economy = Get<IEconomyModel>();
            var bonus = Get<IRetentionBonusModel>();
            var secondsLeft = new List<int>();
            bonus.OnTimerUpdate.AddListener(secondsLeft.Add);

            // The first bonus waits 300 s. After 1 s, collecting gives nothing and 299 s remain.
            Engine.Step(1f);
            bonus.CollectItem();
            Assert.Equal(0, economy.SoftCurrency);
            Assert.Equal(299, secondsLeft.Last());

            Engine.Step(299f);
            // At 300 s the bonus pays 50 coins, and a second collect right after pays nothing. The
            // next bonus, skin_gift, then waits 600 s.
            bonus.CollectItem();
            bonus.CollectItem();

            Assert.Equal(50, economy.SoftCurrency);
            Assert.Equal("skin_gift", bonus.GetBonusData().ID);
            Assert.Equal(600, bonus.SecondsToCollect);
        }

        [Fact]
        public void AnItemInTwoEconomyConfigsStaysInTheHigherPriorityWorkingCopy()
        {
            var paidItems = Resources.Load<PaidItemsConfig>("Configs/Economy/PaidItemsConfig");
            // The asset loaded from Resources gains trail_ad as a paid item with product magnet,
            // and OnChanged has the models rebuild from the configs.
            paidItems.Items.Add(new PaidItemConfigData(trailAd, "magnet"));

            Get<IConfigService>().OnChanged.Dispatch();

            Assert.Equal("magnet", Get<IPaidItemsModel>().GetProductId(trailAd));
            // The paid-items entry wins, so the model no longer treats the item as an ad item,
            // while the AdItemsConfig asset still lists it.
            Assert.False(Get<IAdItemsModel>().IsAdItem(trailAd));
            Assert.Contains(Resources.Load<AdItemsConfig>("Configs/Economy/AdItemsConfig").Items, i => i.CustomizationID.Equals(trailAd));
        }
    }
}
