/*
 * Keeps the best score label in sync. It subscribes to best score changes and then shows the
 * current value immediately.
 */
using CalsaLio.Score.API;
using CalsaLio.Strange;

namespace CalsaLio.Score.Implementation
{
	public class BestScoreMediator : HMediator<BestScoreView>
	{
		[Inject]
		private IScoreModel score;

		public override void OnRegister()
		{
			score.OnBestScoreChange += View.SetScore;
			View.SetScore(score.BestScore);
		}

		public override void OnRemove()
		{
			// Unsubscribes the same method group that was added in OnRegister.
			score.OnBestScoreChange -= View.SetScore;
		}
	}
}
