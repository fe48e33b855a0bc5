/*
 * Shows a trolley's trail only while player health sits in a one-unit band above the trolley's
 * number, and adds speed hysteresis. Once the trail is off, it turns on above MinTrailShowSpeed.
 * Once it is on, it stays on while the speed stays above MinTrailHideSpeed.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
	[RequireComponent(typeof(TrailRenderer))]
	public class TrolleyTrailSwitcher : MonoBehaviour, INumberDependent, IPlayerBodyDependent, IPlayerHealthDependent
	{
		[Header("Settings")]
		[SerializeField]
		private TrolleyTrailSwitcherConfig config;

		private TrailRenderer trailRenderer;

		/// <summary>
		/// The initial band 0.5..1.5 is the band for number 0, which is also the default of the
		/// number field, so the setter's skip on an equal value still leaves a matching band.
		/// </summary>
		private readonly FloatRange healthRange = new FloatRange
		{
			Min = 0.5f,
			Max = 1.5f
		};

		private int number;

		public int Number
		{
			set
			{
				if (this.number != value)
				{
					this.number = value;
					// For number 1 the band becomes 1.5..2.5, so a health of 2 shows this
					// trolley's trail.
					this.healthRange.Min = this.number + 0.5f;
					this.healthRange.Max = this.number + 1.5f;
				}
			}
		}

		public Rigidbody2D PlayerBody
		{
			private get;
			set;
		}

		public PlayerHealthController PlayerHealthController
		{
			private get;
			set;
		}

		private void Awake()
		{
			this.trailRenderer = base.GetComponent<TrailRenderer>();
		}

		private void Update()
		{
			if (this.healthRange.IsWithin(this.PlayerHealthController.Health))
			{
				// The threshold depends on the current state. Setting MinTrailHideSpeed lower than
				// MinTrailShowSpeed stops the trail from flickering near a single speed.
				this.trailRenderer.enabled = (!this.trailRenderer.enabled) ? (this.PlayerBody.velocity.magnitude > this.config.MinTrailShowSpeed) : (this.PlayerBody.velocity.magnitude > this.config.MinTrailHideSpeed);
			}
			else
			{
				this.trailRenderer.enabled = false;
			}
		}
	}
}
