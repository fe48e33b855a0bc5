/*
 * Tints the trolley's trail by speed and switches it to a destroyed colour when its trolley is
 * destroyed. Start records the renderer's own colours as the low-speed base. Each running frame,
 * Update blends from that base, or from DefaultFlagColor when it is set, toward the max-speed
 * colours by the body's speed. The OnDestroyed event stops the blending and applies the destroyed
 * colours, and InitForContinue restores the base colours and resumes it.
 */
using System;
using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Maths;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
	[RequireComponent(typeof(TrailRenderer))]
	public class TrolleyTrailController : MonoBehaviour, IContinueAware, IPlayerBodyDependent, ITrolleyControllerDependent
	{
		/// <summary>
		/// Supplies the SpeedRange that sets how speed maps onto the blend.
		/// </summary>
		[Header("Settings")]
		[SerializeField]
		private TrolleyTrailControllerConfig config;

		[SerializeField]
		private TrolleyTrailColorConfig colorConfig;

		[Header("Dependencies")]
		[SerializeField]
		private TrolleyController trolleyController;

		private TrailRenderer trailRenderer;

		/// <summary>
		/// Created in Awake but filled in Start from the renderer's serialized colours, so it must
		/// not be read before Start has run.
		/// </summary>
		private TrailColorConfig defaultColor;

		/// <summary>
		/// When assigned, it replaces defaultColor as the low-speed colour, and FlagColorConfig
		/// then supplies the max-speed colours.
		/// </summary>
		public TrailColorConfig DefaultFlagColor;

		public TrolleyTrailColorConfig FlagColorConfig;

		/// <summary>
		/// False after the trolley is destroyed, which stops Update from overwriting the destroyed
		/// colours.
		/// </summary>
		private bool running;

		/// <summary>
		/// Moves the OnDestroyed subscription from the old trolley to the new one, so no old
		/// handler stays attached.
		/// </summary>
		public TrolleyController TrolleyController
		{
			set
			{
				if (this.trolleyController != null)
				{
					this.trolleyController.OnDestroyed -= this.ProcessTrolleyDestroyed;
				}
				this.trolleyController = value;
				if (this.trolleyController != null)
				{
					this.trolleyController.OnDestroyed += this.ProcessTrolleyDestroyed;
				}
			}
		}

		public Rigidbody2D PlayerBody
		{
			private get;
			set;
		}

		private void Awake()
		{
			this.trailRenderer = base.GetComponent<TrailRenderer>();
			this.defaultColor = ScriptableObject.CreateInstance<TrailColorConfig>();
		}

		private void Start()
		{
			this.defaultColor.Start = this.trailRenderer.startColor;
			this.defaultColor.End = this.trailRenderer.endColor;
			this.running = true;
		}

		/// <summary>
		/// Disabling and re-enabling the renderer around the colour reset, and then calling Clear,
		/// removes the trail segments left from before the continue.
		/// </summary>
		public void InitForContinue()
		{
			this.trailRenderer.enabled = false;
			if (this.DefaultFlagColor != null)
			{
				this.trailRenderer.startColor = this.DefaultFlagColor.Start;
				this.trailRenderer.endColor = this.DefaultFlagColor.End;
			}
			else
			{
				this.trailRenderer.startColor = this.defaultColor.Start;
				this.trailRenderer.endColor = this.defaultColor.End;
			}
			this.trailRenderer.enabled = true;
			this.trailRenderer.Clear();
			this.running = true;
		}

		/// <summary>
		/// Subscribes again on each enable because OnDisable removes the handler.
		/// </summary>
		private void OnEnable()
		{
			if (this.trolleyController != null)
			{
				this.trolleyController.OnDestroyed += this.ProcessTrolleyDestroyed;
			}
		}

		private void OnDisable()
		{
			if (this.trolleyController != null)
			{
				this.trolleyController.OnDestroyed -= this.ProcessTrolleyDestroyed;
			}
		}

		private void ProcessTrolleyDestroyed()
		{
			this.trailRenderer.startColor = this.colorConfig.Destroyed.Start;
			this.trailRenderer.endColor = this.colorConfig.Destroyed.End;
			this.running = false;
		}

		private void Update()
		{
			if (this.running)
			{
				float clampedSpeed = this.config.SpeedRange.Clamp(this.PlayerBody.velocity.magnitude);
				// Normalizes the clamped speed to 0..1. For example, with Min 5, Width 10 and a
				// speed of 10, the result is 0.5 and the colours sit halfway between base and max.
				float lerpValue = (clampedSpeed - this.config.SpeedRange.Min) / this.config.SpeedRange.Width;
				if (this.DefaultFlagColor != null)
				{
					this.trailRenderer.startColor = Color.Lerp(this.DefaultFlagColor.Start, this.FlagColorConfig.MaxSpeed.Start, lerpValue);
					this.trailRenderer.endColor = Color.Lerp(this.DefaultFlagColor.End, this.FlagColorConfig.MaxSpeed.End, lerpValue);
				}
				else
				{
					this.trailRenderer.startColor = Color.Lerp(this.defaultColor.Start, this.colorConfig.MaxSpeed.Start, lerpValue);
					this.trailRenderer.endColor = Color.Lerp(this.defaultColor.End, this.colorConfig.MaxSpeed.End, lerpValue);
				}
			}
		}
	}
}
