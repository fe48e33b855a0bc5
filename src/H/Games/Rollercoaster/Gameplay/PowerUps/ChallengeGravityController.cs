/*
 * Applies a challenge's forced gravity scale to a fixed set of 2D rigidbodies when the challenge
 * is activated. A value at or below Epsilon leaves each body's gravity as it was, and nothing here
 * restores an earlier scale.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class ChallengeGravityController : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext;
        [SerializeField]
        private Rigidbody2D[] rigidBodies;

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
            if (gameContext.ChallengeController.CurrentChallenge.ForcedGravityScale > Mathf.Epsilon)
            {
                foreach (var rigidBody in rigidBodies)
                {
                    rigidBody.gravityScale = gameContext.ChallengeController.CurrentChallenge.ForcedGravityScale;
                }
            }
        }
    }
}
