/*
 * Formats a customization ID as categoryID.itemID; for example, category 3 with item 7 gives 3.7.
 */
namespace CalsaLio.Analytics.Extensions {
    using CalsaLio.API;

    public static class CustomizationIDExtensions {
        public static string ToAnalytics(this CustomizationID customizationID) {
            return $"{customizationID.categoryID}.{customizationID.itemID}";
        }
    }
}
