/*
 * Best score label that formats the number through a pattern editable in the Inspector.
 */
using CalsaLio.GameplayUI.TopBar.Score;
using UnityEngine;

namespace CalsaLio.Score.API
{
	public class BestScoreView : ScoreView
	{
		[SerializeField]
		private string bestScorePattern = "Best {0:0}";
		public void SetScore(int score)
		{
			// With the default pattern, a score of 57 becomes "Best 57".
			string text = string.Format(bestScorePattern, score);
			SetText(text);
		}
	}
}
