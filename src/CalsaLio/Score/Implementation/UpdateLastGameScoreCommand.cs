/*
 * Copies the current score into the model's last game score.
 */
using CalsaLio.Strange;
using CalsaLio.Score.API;

namespace CalsaLio.Score.Implementation
{
	public class UpdateLastGameScoreCommand : HCommand
	{
		[Inject]
		private IScoreModel score;

		public override void Execute()
		{
			score.UpdateLastGameScore();
		}
	}
}
