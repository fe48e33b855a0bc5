/*
 * Applies the average-score power-up's movement boost. When the game enters Playing and the
 * power-up is in use, it sets the player's Boosted flag and calls ApplyForce each frame. The boost
 * lasts until the trigger box calls Deactivate, which clears the flag and so ends the coroutine.
 */
using System;
using System.Collections;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Paths.Activables;
using H.Games.Rollercoaster.Paths.Activators;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	public class AverageScoreMovementDeactivator : MonoBehaviour, IDeactivable
	{
		public UnityAction OnDeactivated;

		[SerializeField]
		private BoxDeactivator deactivator;

		[SerializeField]
		private PlayerMovementController playerMovementController;

		[SerializeField]
		private GameContext gameContext;

		private AverageScorePowerUpController averageScorePowerUpController;

		private GameStateController gameStateController;

		private void Awake()
		{
			this.averageScorePowerUpController = this.gameContext.AverageScorePowerUpController;
			this.gameStateController = this.gameContext.GameStateController;
			this.deactivator.Target = this;
		}

		public void Init()
		{
		}

		private void OnEnable()
		{
			this.gameStateController.OnStateChanged += this.HandleGameStateChanged;
		}

		private void OnDisable()
		{
			if (this.gameContext != null)
			{
				this.gameStateController.OnStateChanged -= this.HandleGameStateChanged;
			}
		}

		/// <summary>
		/// Every change into Playing starts a boost while the power-up is in use.
		/// </summary>
		private void HandleGameStateChanged(GameStateEnum state)
		{
			if (state == GameStateEnum.Playing && this.averageScorePowerUpController.IsUsed)
			{
				this.playerMovementController.Boosted = true;
				base.StartCoroutine(this.BoostPlayer());
			}
		}

		public void Deactivate()
		{
			if (this.averageScorePowerUpController.IsUsed)
			{
				this.playerMovementController.Boosted = false;
				if (this.OnDeactivated != null)
				{
					this.OnDeactivated();
				}
			}
		}

		/// <summary>
		/// Checks the flag before each frame's force, so clearing Boosted stops the boost on the
		/// next frame.
		/// </summary>
		private IEnumerator BoostPlayer()
		{
			while (this.playerMovementController.Boosted)
			{
				this.playerMovementController.ApplyForce();
				yield return null;
			}
		}
	}
}
