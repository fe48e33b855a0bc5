/*
 * Mirrors the best score into its view, writing the current value at once and then updating on
 * each change.
 */
using CalsaLio.Score.API;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Score
{
    public class GameplayBestScoreMediator : HMediator<GameplayBestScoreView>
    {
        [Inject] private IScoreModel score;

        public override void OnRegister()
        {
            base.OnRegister();

            score.OnBestScoreChange += View.SetScore;
            View.SetScore(score.BestScore);
        }

        public override void OnRemove()
        {
            base.OnRemove();

            score.OnBestScoreChange -= View.SetScore;
        }
    }
}
