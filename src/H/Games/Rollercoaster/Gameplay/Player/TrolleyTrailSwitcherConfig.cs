/*
 * Asset holding the speed the player must exceed for the trail to show.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	[CreateAssetMenu(menuName = "Dorrania/Trolleys/Trolley Trail Switcher Config")]
	public class TrolleyTrailSwitcherConfig : ScriptableObject
	{
		public float MinTrailSpeed;
	}
}
