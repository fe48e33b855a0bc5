/*
 * Displays the current score as plain digits.
 */
namespace CalsaLio.GameplayUI.TopBar.Score
{
    public class CurrentScoreView : ScoreView
    {
        public void SetScore(int score) => SetText(score.ToString("0"));
    }
}
