// Stand-in for the MoPub ad network SDK: no ad is ever filled unless a test's own call fills one; a shown ad plays until that test says how it ended;
// a click on the playing ad or the shown banner is reported only on a test's own call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MoPub
{
    public enum AdEnd
    {
        Finished,
        Skipped
    }

    public static class AdNetwork
    {
        private static readonly HashSet<string> filled = new HashSet<string>();
        private static float? bannerHeight;
        private static bool bannerShown;
        private static string playing;

        static AdNetwork() => Engine.OnReset += () =>
        {
            filled.Clear();
            bannerHeight = null;
            bannerShown = false;
            playing = null;
            Consent = false;
            AdClosed = null;
            AdClicked = null;
            BannerShown = null;
            BannerClicked = null;
            BannerHidden = null;
        };

        /// <summary>A fullscreen ad closed: its ad unit and how it ended.</summary>
        public static event Action<string, AdEnd> AdClosed;
        /// <summary>The playing fullscreen ad was clicked: its ad unit.</summary>
        public static event Action<string> AdClicked;
        /// <summary>A banner showed, with its height in pixels.</summary>
        public static event Action<float> BannerShown;
        public static event Action BannerHidden;
        public static event Action BannerClicked;

        public static bool Consent { get; set; }

        /// <summary>Stand-in only: one ad of the unit is loaded and ready.</summary>
        public static void Fill(string adUnit) => filled.Add(adUnit);

        /// <summary>Stand-in only: a banner of this height is loaded.</summary>
        public static void FillBanner(float pxHeight) => bannerHeight = pxHeight;

        /// <summary>Stand-in only: the playing ad closes the given way.</summary>
        public static void Close(AdEnd end)
        {
            string adUnit = playing;
            playing = null;
            AdClosed?.Invoke(adUnit, end);
        }

        /// <summary>Stand-in only: the player clicks the playing ad, if one plays.</summary>
        public static void Click()
        {
            if (playing != null) AdClicked?.Invoke(playing);
        }

        /// <summary>Stand-in only: the player clicks the banner, if one is shown.</summary>
        public static void ClickBanner()
        {
            if (bannerShown) BannerClicked?.Invoke();
        }

        public static bool IsReady(string adUnit) => filled.Contains(adUnit);

        /// <summary>Plays a loaded ad; false when none is loaded or another plays.</summary>
        public static bool Show(string adUnit)
        {
            if (playing != null || !filled.Remove(adUnit)) return false;
            playing = adUnit;
            return true;
        }

        public static void ShowBanner()
        {
            if (!bannerHeight.HasValue || bannerShown) return;
            bannerShown = true;
            BannerShown?.Invoke(bannerHeight.Value);
        }

        public static void HideBanner()
        {
            if (!bannerShown) return;
            bannerShown = false;
            BannerHidden?.Invoke();
        }
    }
}
