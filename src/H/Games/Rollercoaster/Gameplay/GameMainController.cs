/*
 * Links the player's death to the session and hands preparation and continue work to
 * ContinueController. A death calls back into GameplayController.EndGame, which may in turn run
 * ContinueGame here. GameplayController drives both coroutines and waits for them to finish.
 */
using System.Collections;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Paths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay
{
    public class GameMainController : MonoBehaviour
    {
        [Header("Dependencies")]
        [SerializeField]
        private ContinueController continueController;
        [SerializeField]
        private GameplayController gameplayController;
        [SerializeField]
        private PlayerHealthController playerHealthController;

        private void OnEnable()
        {
            // Subscribed only while enabled, so a disabled controller does not end the game on
            // death.
            playerHealthController.OnPlayerDied += ProcessPlayerDied;
        }

        private void OnDisable()
        {
            if (playerHealthController != null)
                playerHealthController.OnPlayerDied -= ProcessPlayerDied;
        }

        private void ProcessPlayerDied()
        {
            // EndGame decides between continuing and losing, so death handling is not decided
            // here.
            gameplayController.EndGame();
        }

        public IEnumerator PrepareGame()
        {
            // Yields ContinueController's enumerator so the caller's coroutine waits until
            // preparation is done.
            yield return continueController.Prepare();
        }

        public IEnumerator ContinueGame()
        {
            yield return continueController.ResetForContinue();
        }
    }
}
