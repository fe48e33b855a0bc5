using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Configs
{
    /// <summary>
    /// Interstitial pacing: games or levels played and seconds passed since the last one.
    /// </summary>
    [CreateAssetMenu(fileName = "InterstitialsConfig", menuName = "CalsaLio/Ads/InterstitialsConfig")]
    public class InterstitialsConfig : AbstractConfig
    {
        [SerializeField] private int deathsAndLevelsBetweenAds = 2;
        [SerializeField] private float secondsBetweenAds = 30f;

        public int DeathsAndLevelsBetweenAds => deathsAndLevelsBetweenAds;
        public float SecondsBetweenAds => secondsBetweenAds;
    }
}
