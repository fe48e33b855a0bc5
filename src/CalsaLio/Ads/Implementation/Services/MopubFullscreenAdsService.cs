/*
 * Maps placements to AdNetwork ad units by their enum name and back: readiness and showing pass
 * placement.ToString(), while click and close events parse the unit string into an AdPlacement.
 */
using System;
using CalsaLio.Ads.API.Data;
using MoPub;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    /// <summary>
    /// Interstitial and rewarded ads from the MoPub network, one ad unit per placement.
    /// </summary>
    public class MopubFullscreenAdsService : IFullscreenAdsProviderService
    {
        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData> OnAdClick;

        public string ProviderID => "mopub";

        public MopubFullscreenAdsService()
        {
            AdNetwork.AdClosed += OnAdClosed;
            // Enum.Parse is case-sensitive and throws on a unit name that matches no AdPlacement
            // member.
            AdNetwork.AdClicked += adUnit => OnAdClick?.Invoke(new AdShowData
            {
                placement = (AdPlacement)Enum.Parse(typeof(AdPlacement), adUnit),
                provider = ProviderID
            });
        }

        public void SetConsent(bool consent) => AdNetwork.Consent = consent;

        public bool IsAdReady(AdPlacement placement) => AdNetwork.IsReady(placement.ToString());

        public bool TryShowAd(AdPlacement placement) => AdNetwork.Show(placement.ToString());

        private void OnAdClosed(string adUnit, AdEnd end)
        {
            // The AdEnd value is cast straight to AdResult, so the two enums must keep matching
            // numeric values.
            OnAdComplete?.Invoke(new AdResultData
            {
                placement = (AdPlacement)Enum.Parse(typeof(AdPlacement), adUnit),
                result = (AdResult)end,
                provider = ProviderID
            });
        }
    }
}
