/*
 * Connects the acceleration controller to the scene and re-runs its Init whenever the VIP
 * subscription turns on or off.
 */
using System;
using H.Games.Rollercoaster.Common.Analytics;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	public class AccelerationPowerUpControllerMediator : PowerUpControllerMediator<AccelerationPowerUpController, AccelerationPowerUpData, AccelerationPowerUpControllerData, AccelerationAnalyticsEventData>
	{
		private IVipSubscriptionController vipSubscriptionController;

		/// <summary>
		/// The subscription controller comes from gameContext, so it is read only after base.Awake.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			this.vipSubscriptionController = base.gameContext.VipSubscriptionController;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			this.vipSubscriptionController.OnSubscriptionActivated += this.HandleSubscriptionActivated;
			this.vipSubscriptionController.OnSubscriptionDeactivated += this.HandleSubscriptionDeactivated;
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			if (base.gameContext != null)
			{
				this.vipSubscriptionController.OnSubscriptionActivated -= this.HandleSubscriptionActivated;
				this.vipSubscriptionController.OnSubscriptionDeactivated -= this.HandleSubscriptionDeactivated;
			}
		}

		private void HandleSubscriptionActivated()
		{
			this.GetPowerUpController().Init();
		}

		private void HandleSubscriptionDeactivated()
		{
			this.GetPowerUpController().Init();
		}

		protected override AccelerationPowerUpController GetPowerUpController()
		{
			return base.gameContext.AccelerationPowerUpController;
		}
	}
}
