/*
 * Mirrors the current score into its view. It subscribes to score changes and then writes the
 * current value, so the view is correct before the first change event.
 */
using CalsaLio.Score.API;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Score
{
    public class CurrentScoreMediator : HMediator<CurrentScoreView>
    {
        [Inject] private IScoreModel score;

        public override void OnRegister()
        {
            base.OnRegister();

            score.OnCurrentScoreChange += View.SetScore;
            View.SetScore(score.CurrentScore);
        }

        public override void OnRemove()
        {
            base.OnRemove();

            score.OnCurrentScoreChange -= View.SetScore;
        }
    }
}
