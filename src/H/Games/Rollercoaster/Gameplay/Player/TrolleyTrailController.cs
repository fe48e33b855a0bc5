/*
 * Colours the trolley's trail by speed and marks it when the trolley is destroyed. While running,
 * each frame blends the authored trail colours toward the MaxSpeed colours by where the player's
 * speed sits in SpeedRange. OnDestroyed switches the trail to the Destroyed colours and stops the
 * blending. InitForContinue restores the authored colours, clears the trail and resumes blending.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	[RequireComponent(typeof(TrailRenderer))]
	public class TrolleyTrailController : MonoBehaviour, IContinueAware
	{
		[Header("Settings")]
		[SerializeField]
		private TrolleyTrailControllerConfig config;

		[SerializeField]
		private TrolleyTrailColorConfig colorConfig;

		[Header("Dependencies")]
		[SerializeField]
		public Rigidbody2D PlayerBody;

		[SerializeField]
		TrolleyController trolleyController;

		public TrolleyController TrolleyController
		{
			// Moves the OnDestroyed handler from the old trolley to the new one, so only the
			// current trolley can switch the trail.
			set
			{
				if (trolleyController != null)
				{
					trolleyController.OnDestroyed -= ProcessTrolleyDestroyed;
				}

				trolleyController = value;

				if (trolleyController != null)
				{
					trolleyController.OnDestroyed += ProcessTrolleyDestroyed;
				}
			}
		}
		
		private TrailRenderer trailRenderer;

		private Color defaultStartColor;
		private Color defaultEndColor;

		private bool running;

		private void Awake()
		{
			trailRenderer = GetComponent<TrailRenderer>();
		}

		private void Start()
		{
			// Read in Start, after Awake has found the renderer. These are the base colours for
			// blending and for resets.
			defaultStartColor = trailRenderer.startColor;
			defaultEndColor = trailRenderer.endColor;
			running = true;
		}

		public void InitForContinue()
		{
			trailRenderer.enabled = false;
			trailRenderer.startColor = defaultStartColor;
			trailRenderer.endColor = defaultEndColor;
			trailRenderer.enabled = true;
			// Clear drops the points already emitted, so the trail restarts from the current
			// position.
			trailRenderer.Clear();
			running = true;
		}

		private void OnEnable()
		{
			if (trolleyController != null)
			{
				trolleyController.OnDestroyed += ProcessTrolleyDestroyed;
			}
		}

		private void OnDisable()
		{
			if (trolleyController != null)
			{
				trolleyController.OnDestroyed -= ProcessTrolleyDestroyed;
			}
		}

		private void ProcessTrolleyDestroyed()
		{
			trailRenderer.startColor = colorConfig.Destroyed.Start;
			trailRenderer.endColor = colorConfig.Destroyed.End;
			// Stops Update, which would otherwise overwrite the Destroyed colours on the next
			// frame.
			running = false;
		}
		
		void Update()
		{
			if (running)
			{
				var velocity = PlayerBody.velocity.magnitude;
				var clampedSpeed = config.SpeedRange.Clamp(velocity);
				// With Min 5 and Width 10, speed 12 gives 0.7, so the colours sit 70% of the way
				// to the MaxSpeed ones.
				var lerpValue = (clampedSpeed - config.SpeedRange.Min) / config.SpeedRange.Width;
				trailRenderer.startColor = Color.Lerp(defaultStartColor, colorConfig.MaxSpeed.Start, lerpValue);
				trailRenderer.endColor = Color.Lerp(defaultEndColor, colorConfig.MaxSpeed.End, lerpValue);
			}
		}
	}
}
