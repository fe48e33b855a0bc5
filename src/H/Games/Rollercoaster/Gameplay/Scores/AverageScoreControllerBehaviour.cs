/*
 * Keeps the persistent average-score controller in step with play. It loads AverageScoreData from
 * the custom save and feeds the controller the final score when the player dies and the current
 * score on a continue. The data is written back on death and again on destroy.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Gameplay.Player;
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Scores {
    public class AverageScoreControllerBehaviour : MonoBehaviourWrapper<AverageScoreController>, IContinueAware {
        [SerializeField] private GameContext gameContext;
        [SerializeField] private PlayerHealthController playerHealthController;

        protected override AverageScoreController CreateItem() {
            AverageScoreData data = HApi.Gameplay.GetCustomSave<AverageScoreData>();
            return new AverageScoreController(data);
        }

        private void OnDestroy() {
            HApi.Gameplay.SetCustomSave(Item.Data);
        }

        private void OnEnable() {
            playerHealthController.OnPlayerDied += ProcessPlayerDied;
        }

        private void OnDisable() {
            if (playerHealthController != null) {
                playerHealthController.OnPlayerDied -= ProcessPlayerDied;
            }
        }

        private void ProcessPlayerDied() {
            // Saved right after the game-end update, so the result is stored without waiting for
            // OnDestroy.
            Item.ProcessGameEnded(gameContext.ScoreController.Score);
            HApi.Gameplay.SetCustomSave(Item.Data);
        }

        /// <summary>
        /// Called through IContinueAware and uses the score at the moment of continuing.
        /// </summary>
        public void InitForContinue() {
            Item.ProcessGameContinued(gameContext.ScoreController.Score);
        }
    }
}
