/*
 * Settings asset for TrolleyTrailController, giving the speed span that is mapped onto the trail's
 * colour blend.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
	[CreateAssetMenu(menuName = "Dorrania/Trolleys/Trail Controller Config")]
	public class TrolleyTrailControllerConfig : ScriptableObject
	{
		public FloatRange SpeedRange;
	}
}
