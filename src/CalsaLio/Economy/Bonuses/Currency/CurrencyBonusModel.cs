/*
 * Pays a configured soft-currency bonus for the Currency rewarded video: Init caches the config,
 * Collect shows the ad and on a finished view adds the amount and dispatches OnCollect, and
 * RefreshStatus reports whether the ad is ready through OnStatusChanged.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Config;
using JetBrains.Annotations;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// Pays the configured amount once the Currency rewarded video is watched to the end.
    /// </summary>
    [UsedImplicitly]
    public class CurrencyBonusModel : ICurrencyBonusModel
    {
        [Inject] private IConfigService configService;
        [Inject] private IEconomyModel economy;
        [Inject] private IFullscreenAdsModel fullscreenAds;
        [Inject] public CollectCurrencyBonusSignal OnCollect { get; private set; }
        [Inject] public OnCurrencyBonusStatusSignal OnStatusChanged { get; private set; }

        private CurrencyBonusConfig config;

        public bool IsReady => fullscreenAds.IsAdReady(AdPlacement.Currency);
        /// <summary>
        /// Reads 0 until Init has loaded the config, or when there is none, so a collect before
        /// Init pays nothing.
        /// </summary>
        public int ConfigAmount => config == null ? 0 : config.amount;
        public int AmountToCollect => ConfigAmount;

        public void Init()
        {
            config = configService.GetConfig<CurrencyBonusConfig>();
        }

        public void RefreshStatus()
        {
            OnStatusChanged.Dispatch(IsReady);
        }

        public void Collect()
        {
            fullscreenAds.TryShowAd(AdPlacement.Currency, finished =>
            {
                if (finished)
                {
                    var amount = AmountToCollect;
                    economy.SoftCurrency += amount;
                    OnCollect.Dispatch(amount);
                }

                // Runs whether or not the video finished, so listeners learn either way if the
                // next ad is ready.
                RefreshStatus();
            });
        }
    }
}
