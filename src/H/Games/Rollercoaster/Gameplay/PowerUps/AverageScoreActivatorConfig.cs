/*
 * Pacing for AverageScoreActivator, giving the number of score additions and the wait between
 * them.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	[CreateAssetMenu(menuName = "Dorrania/Gameplay/Power Ups/Average Score Activator Config")]
	public class AverageScoreActivatorConfig : ScriptableObject
	{
		public int UpdateScoreSteps;

		public float UpdateScoreInterval;
	}
}
