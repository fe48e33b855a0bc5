/*
 * Decides after a game ends whether to offer the rate window. The shared timing rules in
 * TryShowWindowCommandBase come from RaterConfig. The constructor adds one more condition: the app
 * must not be rated yet. Show records the games-played count under this command's pref name only
 * when a window actually appeared.
 */
using CalsaLio.AsyncLoader;
using CalsaLio.Rate.API;
using CalsaLio.Utils;
using UnityEngine;
using CalsaLio.Windows;
using CalsaLio.Windows.Commands;

namespace CalsaLio.Rate.Implementation
{
	public class TryShowRateWindowCommand : TryShowWindowCommandBase
	{
		[Inject]
		private IRaterModel raterModel;

		[Inject]
		private IAsyncLoaderModel asyncLoader;

		protected override ShowWindowConditionsData ShowConditions
			=> configService.GetConfig<RaterConfig>().WindowShowConditionsConfig;

		protected override string LastShowPrefName => "CalsaLio.Rate.gamesCountAtLastDisplay";

		public TryShowRateWindowCommand()
		{
			// A lambda is used because injected fields are not yet set in the constructor;
			// raterModel is read only when the condition is evaluated.
			showConditions.Add(() => !raterModel.IsRated);
		}

		protected override void Show()
		{
			bool isWindowShowned = TryShowWindow();

			if (isWindowShowned) { UpdateGamesOnLastShow(lifetimeStatistics.GamesPlayed); }
		}

		private bool TryShowWindow()
		{
			bool windowIsShowned = false;

			if (ApplicationUtil.Platform == RuntimePlatform.Android)
			{
				windowFactory.CreateWindow<RateWindow>().Show();
				windowIsShowned = true;
			}
			else if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
			{
				// The loader is shown before the native attempt and hidden again if nothing
				// appeared.
				asyncLoader.TryShow();
				windowIsShowned = ShowIOSRateWindow();
				if (!windowIsShowned) { asyncLoader.TryHide(); }
			}

			return windowIsShowned;
		}

		private bool ShowIOSRateWindow()
		{
			return false;
		}
	}
}
