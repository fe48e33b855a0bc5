/*
 * Each frame shows the trail only while the player's health is inside this trolley's health band
 * and the player moves faster than MinTrailSpeed.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	[RequireComponent(typeof(TrailRenderer))]
	public class TrolleyTrailSwitcher : MonoBehaviour
	{
		[Header("Settings")]
		[SerializeField]
		private TrolleyTrailSwitcherConfig config;
		
		[Header("Dependencies")]

		[SerializeField]
		private PlayerHealthController playerHealthController;

		private TrailRenderer trailRenderer;
		/// <summary>
		/// Starts matching Number 0. Setting Number n moves the band to n + 0.5 through n + 1.5,
		/// e.g. 2.5–3.5 for n = 2.
		/// </summary>
		private readonly FloatRange healthRange = new FloatRange {Min = 0.5f, Max = 1.5f};
		private int number;

		public int Number
		{
			set
			{
				if (number != value)
				{
					number = value;
					healthRange.Min = number + 0.5f;
					healthRange.Max = number + 1.5f;
				}
			}
		}

		/// <summary>
		/// Not serialized, so it must be assigned from code before Update runs.
		/// </summary>
		public Rigidbody2D PlayerBody { get; set; }

		public PlayerHealthController PlayerHealthController
		{
			set
			{
				this.playerHealthController = value;
			}
		}

		private void Awake()
		{
			trailRenderer = GetComponent<TrailRenderer>();
		}

		private void Update()
		{
			trailRenderer.enabled = 
				healthRange.IsWithin(playerHealthController.Health) && 
				PlayerBody.velocity.magnitude > config.MinTrailSpeed;
		}
	}
}
