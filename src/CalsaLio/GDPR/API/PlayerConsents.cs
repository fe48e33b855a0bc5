using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.GDPR.API
{
    /// <summary>
    /// The player's consents, kept in prefs.
    /// </summary>
    public static class PlayerConsents
    {
        private const string ADS_CONSENT_KEY = "CalsaLio.GDPR.AdsConsent";

        private static readonly BoolPP gdprConsent = new BoolPP("CalsaLio.GDPR.Consent");
        private static readonly BoolPP adsConsent = new BoolPP(ADS_CONSENT_KEY);

        public static void SetGDPRConsent()
        {
            gdprConsent.Value = true;
        }

        /// <summary>
        /// Whether the player ever chose, as opposed to the default of no consent.
        /// </summary>
        public static bool HasAdsConsentSet()
        {
            return HPlayerPrefs.HasKey(ADS_CONSENT_KEY);
        }

        public static bool HasAdsConsent()
        {
            return adsConsent;
        }

        public static void SetAdsConsent(bool value)
        {
            adsConsent.Value = value;
        }
    }
}
