/*
 * Sets the shared score model's current score back to 0.
 */
using CalsaLio.Score.API;
using CalsaLio.Strange;

namespace CalsaLio.Score.Implementation
{
	public class ResetCurrentScoreCommand : HCommand
	{
		[Inject]
		private IScoreModel score;

		public override void Execute()
		{
			score.ResetCurrentScore();
		}
	}
}
