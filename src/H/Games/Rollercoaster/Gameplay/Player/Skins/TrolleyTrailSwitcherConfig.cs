/*
 * Speed thresholds for TrolleyTrailSwitcher, one for turning the trail on and one for keeping it
 * on.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player.Skins
{
	[CreateAssetMenu(menuName = "Dorrania/Trolleys/Trolley Trail Switcher Config")]
	public class TrolleyTrailSwitcherConfig : ScriptableObject
	{
		public float MinTrailShowSpeed;

		public float MinTrailHideSpeed;
	}
}
