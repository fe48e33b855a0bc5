/*
 * Fills the result window from the score model, gameplay statistics and EconomyConfig when it
 * registers. While registered, it hides its own object whenever another window stacks on top, and
 * shows it again once it is the only window left.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Score.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Windows;
using TMPro;
using UnityEngine;

namespace CalsaLio.Result.Implementation
{
	public class ResultWindowMediator : HMediator<ResultWindow>
	{
		[Inject]
		private IScoreModel score;
		[Inject]
		private IGameplayStatistics gameplayStatistics;
		[Inject]
		private IWindowModel windowModel;
		[Inject]
		private IConfigService configService;

		public override void OnRegister()
		{
			View.SetupScore(score.CurrentScore, score.BestScore);
			PrepareCurrency();

			windowModel.OnWindowShow += OnSomeWindowShow;
			windowModel.OnWindowHide += OnSomeWindowHide;
		}

		private void PrepareCurrency()
		{
			EconomyConfig config = configService.GetConfig<EconomyConfig>();
			// Currency is hidden when the config says so or when none was earned this game.
			if (config.shouldHideSoftCurrency || gameplayStatistics.SoftCurrency == 0) { View.HideCurrency(); }
			else { View.SetupCollectedCurrency(gameplayStatistics.SoftCurrency); }
		}

		public override void OnRemove()
		{
			windowModel.OnWindowShow -= OnSomeWindowShow;
			windowModel.OnWindowHide -= OnSomeWindowHide;
		}

		private void OnSomeWindowShow(Window window)
		{
			// Example: with two windows open, WindowsCount is 2, so the result window deactivates
			// until the other one closes.
			gameObject.SetActive(windowModel.WindowsCount <= 1);
		}

		private void OnSomeWindowHide(Window window)
		{
			// Its own hide event is skipped.
			if (window != View) { gameObject.SetActive(windowModel.WindowsCount <= 1); }
		}
	}
}
