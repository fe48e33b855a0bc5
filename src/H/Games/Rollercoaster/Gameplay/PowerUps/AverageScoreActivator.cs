/*
 * Uses a trigger box to grant the average-score power-up's bonus. When the box activates it, and
 * the power-up is in use, it adds the current average score to the score in equal steps spread
 * over time and raises OnActivated.
 */
using System.Collections;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Scores;
using H.Games.Rollercoaster.Paths.Activables;
using H.Games.Rollercoaster.Paths.Activators;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
	public class AverageScoreActivator : MonoBehaviour, IActivable
	{
		public UnityAction OnActivated;

		[SerializeField]
		private AverageScoreActivatorConfig config;

		[SerializeField]
		private BoxActivator activator;

		[SerializeField]
		private GameContext gameContext;

		private ScoreController scoreController;

		private AverageScoreController averageScoreController;

		private AverageScorePowerUpController averageScorePowerUpController;

		private void Awake()
		{
			this.averageScorePowerUpController = this.gameContext.AverageScorePowerUpController;
			this.averageScoreController = this.gameContext.AverageScoreController;
			this.scoreController = this.gameContext.ScoreController;
			// Registers this component as the box's target so the box's activation calls Activate.
			this.activator.Target = this;
		}

		public void Init()
		{
		}

		public void Activate()
		{
			if (this.averageScorePowerUpController.IsUsed)
			{
				base.StartCoroutine(this.AddAverageScore(this.averageScoreController.AverageScore));
				if (this.OnActivated != null)
				{
					this.OnActivated();
				}
			}
		}

		/// <summary>
		/// Integer division leaves a remainder that the final call adds. For value 103 and 10
		/// steps, ten additions of 10 bring the remainder to 3, and the last call adds 3, for 103
		/// in total.
		/// </summary>
		private IEnumerator AddAverageScore(int value)
		{
			int step = value / this.config.UpdateScoreSteps;
			for (int i = 0; i < this.config.UpdateScoreSteps; i++)
			{
				this.scoreController.IncreaseScore(step, false);
				value -= step;
				yield return new WaitForSeconds(this.config.UpdateScoreInterval);
			}
			this.scoreController.IncreaseScore(value, false);
		}
	}
}
