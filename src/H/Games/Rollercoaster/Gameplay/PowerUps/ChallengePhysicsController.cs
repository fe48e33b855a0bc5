/*
 * On challenge activation, swaps the player's movement config for the challenge's own when it has
 * one. A null config leaves the current one in place.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class ChallengePhysicsController : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext;
        [SerializeField]
        private PlayerMovementController playerMovementController;

        private void OnEnable()
        {
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
        }

        private void OnDisable()
        {
            // Unity's null check skips the unsubscribe when the context is already destroyed.
            if (gameContext != null)
                gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            if (gameContext.ChallengeController.CurrentChallenge.PlayerMovementConfig != null)
                playerMovementController.Config = gameContext.ChallengeController.CurrentChallenge.PlayerMovementConfig;
        }
    }
}
