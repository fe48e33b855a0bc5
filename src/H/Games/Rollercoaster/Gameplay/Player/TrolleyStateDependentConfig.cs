/*
 * Asset configuring one TrolleyStateDependent. It sets which states the effect shows in, whether
 * it shows while paused, and the speed range mapped onto the output value range.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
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
		/// Read only by the Idle and Running filters.
		/// </summary>
		public float MaxIdleSpeed;
		public bool ShowWhenPaused;
		
		[Header("Speed Settings")]
		public FloatRange SpeedRange;
		public FloatRange ValueRange;
	}
}
