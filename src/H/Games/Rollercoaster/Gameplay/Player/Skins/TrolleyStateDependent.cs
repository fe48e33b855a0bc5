/*
 * Drives a visual property of the trolley skin from the player's physics and state. Each frame,
 * Update checks the configured filters for input, speed, ground contact, health and pause, and
 * passes a single float to the subclass through SetValue. While every filter passes and the game
 * runs, the value follows the body's speed through the config's two ranges. Pausing with
 * ShowWhenPaused set yields ValueRange.Min, and any failing filter yields 0. The five dependency
 * properties are set from outside and must all be assigned before the first Update that reads
 * them.
 */
using System.ComponentModel;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
	public abstract class TrolleyStateDependent : MonoBehaviour, INumberDependent, IPlayerBodyDependent, IGroundControllerDependent, IPlayerHealthDependent, IInputControllerDependent
	{
		/// <summary>
		/// Shared asset holding the filter modes and the speed-to-value ranges; every check and the
		/// value mapping read from it.
		/// </summary>
		[Header("Settings")]
		[SerializeField]
		protected TrolleyStateDependentConfig config;

		/// <summary>
		/// Index of this trolley in the train. It is compared against player health to decide the
		/// alive or dead filter.
		/// </summary>
		public int Number
		{
			private get;
			set;
		}

		public Rigidbody2D PlayerBody
		{
			private get;
			set;
		}

		public PlayerGroundController PlayerGroundController
		{
			private get;
			set;
		}

		public PlayerHealthController PlayerHealthController
		{
			private get;
			set;
		}

		public H.Games.Rollercoaster.Inputs.InputController InputController
		{
			private get;
			set;
		}

		/// <summary>
		/// Checked every frame, so the value changes as soon as the speed, the input or the state
		/// changes.
		/// </summary>
		private void Update()
		{
			if (this.CanShow())
			{
				// Time.timeScale near zero means paused. CanShow only lets a paused frame through
				// when ShowWhenPaused is set, and such a frame gets the range minimum instead of a
				// speed-based value.
				if (Time.timeScale > Mathf.Epsilon)
				{
					// Clamping keeps speeds outside SpeedRange from pushing the value past
					// ValueRange.
					float clampedPlayerSpeed = this.config.SpeedRange.Clamp(this.PlayerBody.velocity.magnitude);
					float speedLerpValue = this.config.SpeedRange.GetLerp(clampedPlayerSpeed);
					float value = this.config.ValueRange.Lerp(speedLerpValue);
					this.SetValue(value);
				}
				else
				{
					this.SetValue(this.config.ValueRange.Min);
				}
			}
			else
			{
				// 0 is the hidden value. For TrolleyXScaler it collapses the items to zero width.
				this.SetValue(0f);
			}
		}

		protected abstract void SetValue(float value);

		/// <summary>
		/// All five filters must pass. A mode of Always makes a filter pass without reading its
		/// dependency.
		/// </summary>
		private bool CanShow()
		{
			return this.CanShowForAccelerationType() && this.CanShowForRunningType() && this.CanShowForMovementType() && this.CanShowForLifeStatus() && this.CanShowWhenPaused();
		}

		private bool CanShowForAccelerationType()
		{
			switch (this.config.AccelerationType)
			{
			case TrolleyStateDependent.AccelerationTypeEnum.Always:
				return true;
			case TrolleyStateDependent.AccelerationTypeEnum.Accelerating:
				return this.InputController.IsInputOn;
			case TrolleyStateDependent.AccelerationTypeEnum.NotAccelerating:
				return !this.InputController.IsInputOn;
			}
			throw new InvalidEnumArgumentException(string.Format("Not supported acceleration type: {0}.", this.config.AccelerationType));
		}

		private bool CanShowForRunningType()
		{
			switch (this.config.RunningType)
			{
			case TrolleyStateDependent.RunningTypeEnum.Always:
				return true;
			case TrolleyStateDependent.RunningTypeEnum.Idle:
				// Idle is strictly below MaxIdleSpeed and Running is strictly above it, so a speed
				// exactly equal to MaxIdleSpeed matches neither.
				return this.PlayerBody.velocity.magnitude < this.config.MaxIdleSpeed;
			case TrolleyStateDependent.RunningTypeEnum.Running:
				return this.PlayerBody.velocity.magnitude > this.config.MaxIdleSpeed;
			}
			throw new InvalidEnumArgumentException(string.Format("Not supported running type: {0}.", this.config.RunningType));
		}

		private bool CanShowForMovementType()
		{
			switch (this.config.MovementType)
			{
			case TrolleyStateDependent.MovementTypeEnum.Always:
				return true;
			case TrolleyStateDependent.MovementTypeEnum.OnGround:
				return this.PlayerGroundController.IsNearGround;
			case TrolleyStateDependent.MovementTypeEnum.InTheAir:
				return !this.PlayerGroundController.IsNearGround;
			}
			throw new InvalidEnumArgumentException(string.Format("Not supported movement type: {0}.", this.config.MovementType));
		}

		private bool CanShowForLifeStatus()
		{
			switch (this.config.LifeStatusType)
			{
			case TrolleyStateDependent.LifeStatusTypeEnum.WhenAlive:
				// The half-unit offset splits health around the trolley's number. With Number 2,
				// health 3 counts as alive (3 > 2.5) and health 2 counts as dead (2 < 2.5).
				return this.PlayerHealthController.Health > this.Number + 0.5f;
			case TrolleyStateDependent.LifeStatusTypeEnum.WhenDead:
				return this.PlayerHealthController.Health < this.Number + 0.5f;
			case TrolleyStateDependent.LifeStatusTypeEnum.Always:
				return true;
			}
			throw new InvalidEnumArgumentException(string.Format("Not supported life status type: {0}.", this.config.LifeStatusType));
		}

		private bool CanShowWhenPaused()
		{
			return this.config.ShowWhenPaused || Time.timeScale > Mathf.Epsilon;
		}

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
			Running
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
	}
}
