/*
 * Binds the current-score and best-score views to their mediators.
 */
using CalsaLio.Score.API;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Score
{
    public class BindScoreViewsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CurrentScoreView>().ToMediator<CurrentScoreMediator>();
            mediationBinder.BindView<GameplayBestScoreView>().ToMediator<GameplayBestScoreMediator>();
        }
    }
}
