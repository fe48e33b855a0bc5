/*
 * Manages the average-score power-up as a one-shot that carries over to the next game. Deactivate
 * stores ActivateInNextGame, and the next Init, if the feature is enabled, turns that flag into
 * isUsed for the game, clears it and saves it again. Purchases are allowed only while an average
 * score exists.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Scores;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	public class AverageScorePowerUpController : PowerUpController<PowerUpData, AverageScorePowerUpControllerData, AverageScoreAnalyticsEventData>
	{
		private readonly AverageScoreController averageScoreController;

		private readonly GameCustomConfig config;

		public AverageScorePowerUpController(IGameStateController gameStateController, IAnalyticsEventSender analyticsEventSender, IFrameworkWrapper framework, AverageScoreController averageScoreController, GameCustomConfig config) : base(gameStateController, analyticsEventSender, framework, framework.Load<AverageScorePowerUpControllerData>())
		{
			this.averageScoreController = averageScoreController;
			this.config = config;
		}

		public override void Init()
		{
			// Saving the cleared flag at once ensures a stored activation is spent by only one
			// game.
			if (this.IsEnabledInRemoteConfig() && this.controllerData.ActivateInNextGame)
			{
				this.isUsed = true;
				this.controllerData.ActivateInNextGame = false;
				this.Save(this.controllerData);
			}
			base.Init();
		}

		public override bool IsEnabledInRemoteConfig()
		{
			return this.config.EnableAveragePowerUp;
		}

		/// <summary>
		/// A single purchase is the limit, so once the power-up is in use no more can be bought.
		/// </summary>
		protected override bool IsUpgradeLimitReached()
		{
			return this.IsUsed;
		}

		protected override bool CanUpdate()
		{
			// An average of 0 leaves nothing to grant, so no update is offered.
			return this.averageScoreController.AverageScore > 0;
		}

		protected override void Save(AverageScorePowerUpControllerData data)
		{
			this.framework.Save(data);
		}

		/// <summary>
		/// Saves before base.Deactivate so that the carry-over flag is stored first.
		/// </summary>
		public override void Deactivate()
		{
			this.controllerData.ActivateInNextGame = true;
			this.Save(this.controllerData);
			base.Deactivate();
		}

		protected override AverageScoreAnalyticsEventData CreateAnalyticsEventData(PowerUpData data)
		{
			bool video = data.PurchaseType == PowerUpData.PurchaseTypeEnum.RewardedVideo;
			// Rewarded-video purchases are reported with cost 0, and other purchases with their
			// Amount.
			int cost = (!video) ? data.Amount : 0;
			AverageScoreAnalyticsEventData result = new AverageScoreAnalyticsEventData();
			result.video = video;
			result.cost = cost;
			result.start_score = this.averageScoreController.AverageScore;
			return result;
		}

		public override PowerUpData GetPowerUpData()
		{
			return this.config.AveragePowerUp;
		}

		protected override string GetAnalyticsEventName()
		{
			return "avg_score_start";
		}
	}
}
