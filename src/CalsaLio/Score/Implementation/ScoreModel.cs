/*
 * Holds the current score in memory and the best score in an IntPP. It raises an event on every
 * change to either score. Callers copy the current score into the last game score and update the
 * best score through separate calls.
 */
using CalsaLio.Score.API;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Score.Implementation
{
	[UsedImplicitly]
	public class ScoreModel : IScoreModel
	{
		private const string BEST_SCORE_KEY = "CalsaLio.Game.BestScore";

		public event UnityAction<int> OnCurrentScoreChange;
		public event UnityAction<int> OnBestScoreChange;

		private int lastGameScore;
		private int currentScore;
		/// <summary>
		/// Persisted under BEST_SCORE_KEY; it starts at 0 until a game beats it.
		/// </summary>
		private readonly IntPP bestScore = new IntPP(BEST_SCORE_KEY, 0);

		public int CurrentScore
		{
			get => currentScore;
			set
			{
				currentScore = value;
				OnCurrentScoreChange.Dispatch(value);
			}
		}

		public int BestScore
		{
			get => bestScore.Value;
			private set
			{
				bestScore.Value = value;
				OnBestScoreChange.Dispatch(value);
			}
		}

		/// <summary>
		/// Example: a last game of 30 against a best of 120 gives 25. With a best of 0, the float
		/// division gives infinity, or NaN when the last score is also 0.
		/// </summary>
		public float PercentOfBestScoreInLastGame => (float) lastGameScore / BestScore * 100;

		public bool TryUpdateBestScore()
		{
			// Only a strictly higher score counts; equal scores leave the best unchanged and raise
			// no event.
			if (CurrentScore > BestScore)
			{
				BestScore = CurrentScore;
				return true;
			}
			return false;
		}

		public void ResetCurrentScore()
		{
			CurrentScore = 0;
		}

		public void UpdateLastGameScore()
		{
			lastGameScore = CurrentScore;
		}
	}
}
