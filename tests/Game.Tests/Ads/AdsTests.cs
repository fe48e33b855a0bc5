/*
 * Tests the game's ad rules through its services after Run() in the constructor: remove-ads and
 * its persistence, interstitial pacing and its hold on a new level, reward ads, clicks reaching
 * analytics, and the banner lifting bottom panels. Each test gets services with Get, makes ads
 * available or ends them through AdNetwork, and records what listeners receive in lists it then
 * compares.
 */
using System.Collections.Generic;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Configs;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Utils.UI;
using MoPub;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Ads
{
    public class AdsTests : AppTests
    {
        public AdsTests() => Run();

        [Fact]
        public void RemovedAdsStayOffAfterARestartUnlessOverriddenForTheSession()
        {
            var ads = Get<IAdsEnabledModel>();
            var statuses = new List<bool>();
            ads.AdsStatusChangedEvent += statuses.Add;

            ads.EnableAds(false);
            // Reloading prefs stands for a restart, and the off state has to survive it. The
            // status list checked below holds only the two explicit changes, so the reload must
            // raise none.
            PlayerPrefs.Reload();
            Assert.False(ads.AreAdsEnabled);

            ads.TemporaryEnableAds(true);
            Assert.True(ads.AreAdsEnabled);
            Assert.Equal(new[] { false, true }, statuses);
        }

        [Fact]
        public void NewLevelWaitsForTheInterstitialItAnnounces()
        {
            // One death or level between ads and no time gap, so the very first new level already
            // qualifies for an interstitial.
            Get<IConfigService>().GetConfig<InterstitialsConfig>().ApplyJson("{\"deathsAndLevelsBetweenAds\":1,\"secondsBetweenAds\":0}");
            var shown = new List<AdShowData>();
            Get<OnAdShowSignal>().AddListener(shown.Add);
            AdNetwork.Fill("Restart");
            var started = false;

            HApi.Gameplay.NewLevel(() => started = true);
            // The start callback is held back while the announced ad plays; closing that ad as
            // finished releases it.
            Assert.False(started);
            Assert.Equal(AdPlacement.Restart, Assert.Single(shown).placement);

            AdNetwork.Close(AdEnd.Finished);
            Assert.True(started);
        }

        [Fact]
        public void NoInterstitialBeforeItsPacingAllowsNorWhileAdsAreOff()
        {
            var shown = new List<AdShowData>();
            Get<OnAdShowSignal>().AddListener(shown.Add);
            AdNetwork.Fill("Default");
            var gameEnd = Get<GameEndSignal>();

            gameEnd.Dispatch(); // one death of the two asked
            gameEnd.Dispatch(); // two, but before the 30 s
            Engine.Run(30);
            // Thirty seconds on, this third death would meet both limits, so only ads being off
            // keeps it back. Turning them on lets the next death show exactly one.
            Get<IAdsEnabledModel>().EnableAds(false);
            gameEnd.Dispatch();
            Assert.Empty(shown);

            Get<IAdsEnabledModel>().EnableAds(true);
            gameEnd.Dispatch();
            Assert.Single(shown);
        }

        [Fact]
        public void CustomRewardAdRewardsOnlyAFinishedAd()
        {
            var rewards = new List<bool>();
            // Called before any fill, the callback is expected to get false at once, the first
            // entry of the list.
            HApi.Utils.ShowCustomRewardAd(rewards.Add);
            AdNetwork.Fill("Custom");
            Assert.True(HApi.Utils.IsCustomRewardAdReady());
            HApi.Utils.ShowCustomRewardAd(rewards.Add);
            AdNetwork.Close(AdEnd.Skipped);
            // A fresh fill is needed before each show. A skipped ad gives false and a finished one
            // gives true.
            AdNetwork.Fill("Custom");
            HApi.Utils.ShowCustomRewardAd(rewards.Add);
            AdNetwork.Close(AdEnd.Finished);

            Assert.Equal(new[] { false, false, true }, rewards);
        }

        [Fact]
        public void WithAdsOffAConfigListedRewardedPlacementStaysAvailableForFree()
        {
            var ads = Get<IFullscreenAdsModel>();
            Get<IAdsEnabledModel>().EnableAds(false);
            // The AdItem ad is filled, so its not being ready comes from ads being off rather than
            // from an empty network.
            AdNetwork.Fill("AdItem");
            var rewards = new List<bool>();

            Assert.False(ads.IsAdReady(AdPlacement.AdItem)); // hidden after remove-ads
            Assert.True(ads.TryShowAd(AdPlacement.FreeLetter, rewards.Add)); // free: no ad needed
            Assert.Equal(new[] { true }, rewards);
        }

        [Fact]
        public void ClicksOnThePlayingAdAndTheBannerReachAnalytics()
        {
            AdNetwork.Fill("Continue");
            AdNetwork.FillBanner(120);
            Get<IFullscreenAdsModel>().TryShowAd(AdPlacement.Continue);
            Get<IBannerAdsModel>().CreateBanner();

            string log = Log(() =>
            {
                AdNetwork.Click();
                AdNetwork.ClickBanner();
            });

            // [^}]* keeps each match inside one pair of braces, so the key has to belong to that
            // event's own parameters.
            Assert.Matches("AdClick {[^}]*ad_type=rewarded_video", log);
            Assert.Matches("ad_clicked {[^}]*st2=banner", log);
        }

        [Fact]
        public void BottomPanelsRiseOverTheBannerUntilItHides()
        {
            var panel = Object.FindObjectOfType<VerticalPositionChanger>().GetComponent<RectTransform>();
            AdNetwork.FillBanner(120);

            Get<IBannerAdsModel>().CreateBanner();
            // The panel's y equals the banner height passed to FillBanner, 120, and drops back to
            // 0 once ads-off hides the banner.
            Assert.Equal(120, panel.anchoredPosition.y);

            Get<IAdsEnabledModel>().EnableAds(false);
            Assert.False(Get<IBannerAdsModel>().IsBannerShown);
            Assert.Equal(0, panel.anchoredPosition.y);
        }
    }
}
