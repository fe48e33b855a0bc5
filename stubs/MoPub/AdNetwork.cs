// Stand-in for the MoPub ad network SDK: no ad is ever filled unless a test's own call fills one; a shown ad plays until that test says how it ended.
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
            BannerShown = null;
            BannerHidden = null;
        };

        /// <summary>A fullscreen ad closed: its ad unit and how it ended.</summary>
        public static event Action<string, AdEnd> AdClosed;
        /// <summary>A banner showed, with its height in pixels.</summary>
        public static event Action<float> BannerShown;
        public static event Action BannerHidden;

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
