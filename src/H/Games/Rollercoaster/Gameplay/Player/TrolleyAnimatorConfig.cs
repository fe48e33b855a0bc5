/*
 * Asset holding the speed below which a grounded trolley animates as Idle.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Player
{
	[CreateAssetMenu(menuName = "Dorrania/Gameplay/Player/Trolley Animator Config")]
	public class TrolleyAnimatorConfig : ScriptableObject
	{
		public float MaxIdleSpeed;
	}
}
