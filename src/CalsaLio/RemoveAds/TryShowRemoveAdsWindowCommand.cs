/*
 * Offers the remove-ads window after an ad finishes. It adds two conditions to the shared base
 * rules from RemoveAdsConfig: ads must still be enabled, and the finished placement must be
 * interstitial.
 */
using CalsaLio.Ads.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Configs;
using CalsaLio.Windows;
using CalsaLio.Windows.Commands;

namespace CalsaLio.RemoveAds
{
	public class TryShowRemoveAdsWindowCommand : TryShowWindowCommandBase
	{
		[Inject]
		private AdResultData adResult;

		[Inject]
		private IAdsEnabledModel adsEnabledModel;

		protected override string LastShowPrefName => "CalsaLio.RemoveAds.Window.playedGamesCountOnLastShowed";

		protected override ShowWindowConditionsData ShowConditions
			=> configService.GetConfig<RemoveAdsConfig>().WindowShowConditionsConfig;
		
		public TryShowRemoveAdsWindowCommand()
		{
			showConditions.Add(() => adsEnabledModel.AreAdsEnabled);
			// The adResult injected for this signal decides the placement check.
			showConditions.Add(() => adResult.placement.IsInterstitial());
		}

		protected override void Show()
		{
			// The games count is recorded before the window is created, so it is stored whenever
			// Show runs.
			UpdateGamesOnLastShow(lifetimeStatistics.GamesPlayed);
			windowFactory.CreateWindow<RemoveAdsWindow>().Show();
		}
	}
}
