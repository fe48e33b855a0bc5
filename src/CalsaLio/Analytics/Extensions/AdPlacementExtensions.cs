/*
 * Maps an ad placement to its analytics name: Currency becomes rewarded, AdItem becomes preset,
 * and any other value becomes its enum name in lowercase.
 */
namespace CalsaLio.Analytics.Extensions {
    using CalsaLio.Ads.API.Data;

    public static class AdPlacementExtensions {
        public static string ToAnalytics(this AdPlacement placement) {
            switch (placement) {
                case AdPlacement.Currency:
                    return "rewarded";
                case AdPlacement.AdItem:
                    return "preset";
                default:
                    return placement.ToString().ToLower();
            }
        }
    }
}
