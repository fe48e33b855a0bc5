/*
 * Fixed feature switches, each a property with a constant value, so turning a feature on or off
 * means editing it here, e.g. UnityAdsService is off while MopubAdsService is on.
 */
namespace CalsaLio.Features
{
    using Config;
    using UnityEngine;

    public static class HFeatures
    {
        public static bool Ads => true;
        public static bool UnityAdsService => false;
        public static bool MopubAdsService => true;
        public static bool Analytics => true;
        public static bool Auth => true;
        public static bool Database => true;
        public static bool Leaderboards => true;
        public static bool RemoteConfig => true;
        public static bool Purchases => true;
    }
}
