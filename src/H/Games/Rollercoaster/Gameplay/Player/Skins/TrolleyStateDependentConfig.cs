/*
 * Per-skin settings asset that TrolleyStateDependent reads every frame for its visibility filters,
 * the idle speed threshold, the pause behaviour and the two ranges that map speed onto an output
 * value.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
	[CreateAssetMenu(menuName = "Dorrania/Gameplay/Player/Trolley State Dependent Config")]
	public class TrolleyStateDependentConfig : ScriptableObject
	{
		[Header("State Settings")]
		public TrolleyStateDependent.AccelerationTypeEnum AccelerationType;

		public TrolleyStateDependent.RunningTypeEnum RunningType;

		public TrolleyStateDependent.MovementTypeEnum MovementType;

		public TrolleyStateDependent.LifeStatusTypeEnum LifeStatusType;

		/// <summary>
		/// Dividing line between the Idle and Running filters, compared against the body's speed
		/// magnitude.
		/// </summary>
		public float MaxIdleSpeed;

		public bool ShowWhenPaused;

		[Header("Speed Settings")]
		public FloatRange SpeedRange;

		public FloatRange ValueRange;
	}
}
