/*
 * Asset holding the speed range over which the trail shifts toward its max-speed colours.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	[CreateAssetMenu(menuName = "Dorrania/Trolleys/Trail Controller Config")]
	public class TrolleyTrailControllerConfig : ScriptableObject
	{
		public FloatRange SpeedRange;
	}
}
