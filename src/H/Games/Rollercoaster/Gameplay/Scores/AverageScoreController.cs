/*
 * Keeps a saved running average of final scores across games and ignores state changes while a
 * challenge is active. On Failed, the score is added as a finished game and saved. On
 * ContinuePlaying, the same current score is subtracted, which undoes that game so the run is
 * counted again when it next fails. The owner must pair Subscribe with Unsubscribe.
 */
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Scores
{
    public class AverageScoreController : ISignalListener
    {
        private readonly GameStateController gameStateController;
        private readonly ChallengeController challengeController;
        private readonly ScoreController scoreController;
        private readonly IFrameworkWrapper framework;

        private readonly AverageScoreData data;

        public int AverageScore
        {
            get { return this.data.AverageScore; }
        }

        public AverageScoreController(GameStateController gameStateController, ChallengeController challengeController,
            ScoreController scoreController, IFrameworkWrapper framework)
        {
            this.gameStateController = gameStateController;
            this.challengeController = challengeController;
            this.scoreController = scoreController;
            this.framework = framework;

            this.data = framework.Load<AverageScoreData>();
        }

        public void Subscribe()
        {
            this.gameStateController.OnStateChanged += this.HandleGameStateChanged;
        }

        public void Unsubscribe()
        {
            this.gameStateController.OnStateChanged -= this.HandleGameStateChanged;
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            // Checked before the state switch, so no challenge run changes the average. All other
            // states are ignored.
            if (this.challengeController.IsActive())
            {
                return;
            }
            
            switch (state)
            {
                case GameStateEnum.Failed:
                {
                    this.HandleGameEnded();
                    break;
                }

                case GameStateEnum.ContinuePlaying:
                {
                    this.HandleGameContinued();
                    break;
                }
            }
        }

        /// <summary>
        /// Counts the current score as one finished game and saves it straight away.
        /// </summary>
        private void HandleGameEnded()
        {
            this.data.AddScore(this.scoreController.Score);
            this.Save();
        }

        /// <summary>
        /// Not saved here. For example, 300 points over 3 games failing at 120 gives 420/4 = 105.
        /// Continuing with the score still at 120 returns to 300/3 = 100.
        /// </summary>
        private void HandleGameContinued()
        {
            this.data.SubstractScore(this.scoreController.Score);
        }

        /// <summary>
        /// Public so that an owner can persist an undone game.
        /// </summary>
        public void Save()
        {
            this.framework.Save(this.data);
        }
    }
}
