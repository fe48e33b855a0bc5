/*
 * Base for components that show an effect scaled by the player's speed, but only in chosen states.
 * Each frame Update tests five filters from the config: input, idle or running, ground contact,
 * alive or dead, and paused. If all pass, it maps speed from SpeedRange onto ValueRange through
 * FloatRange's Clamp, GetLerp and Lerp and passes the result to SetValue; otherwise it passes 0.
 * Subclasses decide what the value drives.
 */
using System.ComponentModel;
using H.Games.Rollercoaster.Inputs;
using H.Games.Rollercoaster.Maths;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	public abstract class TrolleyStateDependent : MonoBehaviour
	{
		/// <summary>
		/// Trolley index for the health test: alive means health above Number + 0.5.
		/// </summary>
		[Header("Settings")]
		public int Number;
		
		[SerializeField]
		protected TrolleyStateDependentConfig config;
		
		[Header("Dependencies")]
		public PlayerGroundController PlayerGroundController;
		public PlayerHealthController PlayerHealthController;

		public Rigidbody2D PlayerBody;
		
		public InputController InputController;

		/// <summary>
		/// In each of the filter enums, Always switches that filter off.
		/// </summary>
		public enum AccelerationTypeEnum
		{
			Always,
			Accelerating,
			NotAccelerating
		}

		public enum RunningTypeEnum
		{
			Always,
			Idle,
			Running,
		}

		public enum MovementTypeEnum
		{
			Always,
			OnGround,
			InTheAir
		}

		public enum LifeStatusTypeEnum
		{
			Always,
			WhenAlive,
			WhenDead
		}
		
		private void Update()
		{
			if (CanShow())
			{
				// This branch is reached while paused only when ShowWhenPaused is set. The effect
				// then holds ValueRange.Min instead of tracking speed.
				if (Time.timeScale > Mathf.Epsilon)
				{
					var clampedPlayerSpeed = config.SpeedRange.Clamp(PlayerBody.velocity.magnitude);
					var speedLerpValue = config.SpeedRange.GetLerp(clampedPlayerSpeed);
					var value = config.ValueRange.Lerp(speedLerpValue);
					SetValue(value);
				}
				else
				{
					SetValue(config.ValueRange.Min);
				}
			}
			else
			{
				// Zero means hidden; for TrolleyXScaler it collapses the items to zero width.
				SetValue(0);
			}
		}

		protected abstract void SetValue(float value);
		
		private bool CanShow()
		{
			// && stops at the first failing filter, so an unsupported value in a later filter
			// throws only when all earlier filters pass.
			return CanShowForAccelerationType() &&
			       CanShowForRunningType() &&
			       CanShowForMovementType() &&
			       CanShowForLifeStatus() &&
			       CanShowWhenPaused();
		}

		private bool CanShowForAccelerationType()
		{
			var accelerationType = config.AccelerationType;
			switch (accelerationType)
			{
				case AccelerationTypeEnum.Always:
					return true;
				case AccelerationTypeEnum.Accelerating:
					return InputController.IsInputOn;
				case AccelerationTypeEnum.NotAccelerating:
					return !InputController.IsInputOn;
				default:
					// Reached when the config holds an int that matches no member.
					throw new InvalidEnumArgumentException($"Not supported acceleration type: {accelerationType}.");
			}
		}

		private bool CanShowForRunningType()
		{
			var runningType = config.RunningType;
			switch (runningType)
			{
				case RunningTypeEnum.Always:
					return true;
				case RunningTypeEnum.Idle:
					// Both comparisons are strict, so at exactly MaxIdleSpeed neither Idle nor
					// Running passes.
					return PlayerBody.velocity.magnitude < config.MaxIdleSpeed;
				case RunningTypeEnum.Running:
					return PlayerBody.velocity.magnitude > config.MaxIdleSpeed;
				default:
					throw new InvalidEnumArgumentException($"Not supported running type: {runningType}.");
			}
		}

		private bool CanShowForMovementType()
		{
			var movementType = config.MovementType;
			switch (movementType)
			{
				case MovementTypeEnum.Always:
					return true;
				case MovementTypeEnum.OnGround:
					return PlayerGroundController.IsNearGround;
				case MovementTypeEnum.InTheAir:
					return !PlayerGroundController.IsNearGround;
				default:
					throw new InvalidEnumArgumentException($"Not supported movement type: {movementType}.");
			}
		}

		private bool CanShowForLifeStatus()
		{
			var lifeStatusType = config.LifeStatusType;
			switch (lifeStatusType)
			{
				case LifeStatusTypeEnum.WhenAlive:
					// With Number 1, health 2 passes WhenAlive, health 1 passes WhenDead, and
					// exactly 1.5 passes neither.
					return PlayerHealthController.Health > Number + 0.5f;
				case LifeStatusTypeEnum.WhenDead:
					return PlayerHealthController.Health < Number + 0.5f;
				case LifeStatusTypeEnum.Always:
					return true;
				default:
					throw new InvalidEnumArgumentException($"Not supported life status type: {lifeStatusType}.");
			}
		}

		private bool CanShowWhenPaused()
		{
			return config.ShowWhenPaused || Time.timeScale > Mathf.Epsilon;
		}
	}
}
