/*
 * Manages the acceleration power-up's level and its persistence. The level indexes the config's
 * AccelerationPowerUps array and is bought one step at a time through Use, and an active VIP
 * subscription lifts the reported level to the top while AccelerationRatio returns 1. Init clamps
 * a stored level to the array bounds when the feature is enabled. GetPowerUpData and the analytics
 * describe the next level to buy.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Core;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	public class AccelerationPowerUpController : PowerUpController<AccelerationPowerUpData, AccelerationPowerUpControllerData, AccelerationAnalyticsEventData>
	{
		private readonly GameCustomConfig config;

		private readonly IVipSubscriptionController subscriptionController;

		public AccelerationPowerUpController(IGameStateController gameStateController, IAnalyticsEventSender analyticsEventSender, IFrameworkWrapper framework, GameCustomConfig config, IVipSubscriptionController subscriptionController) : base(gameStateController, analyticsEventSender, framework, framework.Load<AccelerationPowerUpControllerData>())
		{
			this.config = config;
			this.subscriptionController = subscriptionController;
		}

		/// <summary>
		/// Returns 1 when the feature is off, when no levels are configured or when a subscription
		/// is active. Otherwise it returns the Acceleration of the stored level.
		/// </summary>
		public float AccelerationRatio
		{
			get
			{
				if (!this.config.EnableAccelerationPowerUps)
				{
					return 1f;
				}
				if (this.config.AccelerationPowerUps.Length <= 0)
				{
					return 1f;
				}
				if (this.subscriptionController.IsPurchased)
				{
					return 1f;
				}
				return this.config.AccelerationPowerUps[this.controllerData.Level].Acceleration;
			}
		}

		public override bool IsUsed
		{
			get
			{
				return this.Level > 0;
			}
		}

		/// <summary>
		/// Reports the top index to subscribers without changing the stored level. With 4 entries,
		/// that is 3.
		/// </summary>
		public int Level
		{
			get
			{
				if (this.subscriptionController.IsPurchased)
				{
					return this.config.AccelerationPowerUps.Length - 1;
				}
				return this.controllerData.Level;
			}
		}

		public override void Init()
		{
			if (this.IsEnabledInRemoteConfig())
			{
				// Keeps a saved level valid if the remote array shrinks. A stored level of 5 with
				// 3 entries becomes 2.
				this.controllerData.Level = Mathf.Min(this.controllerData.Level, this.config.AccelerationPowerUps.Length - 1);
			}
			base.Init();
		}

		public override void Use()
		{
			// Stops increments at the last index, and blocks them entirely during a subscription.
			if (!this.IsUpgradeLimitReached())
			{
				this.controllerData.Level++;
			}
			base.Use();
		}

		protected override void Save(AccelerationPowerUpControllerData data)
		{
			this.framework.Save(data);
		}

		public override bool IsEnabledInRemoteConfig()
		{
			return this.config.EnableAccelerationPowerUps;
		}

		protected override bool IsUpgradeLimitReached()
		{
			return this.subscriptionController.IsPurchased || !(this.controllerData.Level < this.config.AccelerationPowerUps.Length - 1);
		}

		protected override bool CanUpdate()
		{
			return !this.subscriptionController.IsPurchased && this.controllerData.Level < this.config.AccelerationPowerUps.Length - 1;
		}

		protected override AccelerationAnalyticsEventData CreateAnalyticsEventData(AccelerationPowerUpData data)
		{
			bool video = data.PurchaseType == PowerUpData.PurchaseTypeEnum.RewardedVideo;
			int cost = (!video) ? data.Amount : 0;
			int level = this.controllerData.Level;
			int newLevel = this.controllerData.Level + 1;
			AccelerationAnalyticsEventData result = new AccelerationAnalyticsEventData();
			result.video = video;
			result.cost = cost;
			result.acc_level = level;
			result.new_acc_level = newLevel;
			// The ratios are reported as whole percentages. An Acceleration of 0.25 is sent as 25.
			result.acceleration = Mathf.RoundToInt(this.config.AccelerationPowerUps[level].Acceleration * 100f);
			result.new_acceleration = Mathf.RoundToInt(this.config.AccelerationPowerUps[newLevel].Acceleration * 100f);
			return result;
		}

		public override AccelerationPowerUpData GetPowerUpData()
		{
			// Returns the next level to buy, capped at the last entry, so at the top it returns
			// the current level.
			return this.config.AccelerationPowerUps[Mathf.Min(this.controllerData.Level + 1, this.config.AccelerationPowerUps.Length - 1)];
		}

		protected override string GetAnalyticsEventName()
		{
			return "acceleration";
		}
	}
}
