using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Scores
{
    /// <summary>
    /// Counts a loop while the trolley stays on the track: its direction of motion turns a full
    /// circle. The running score shows once the turn passes minShownAngle (no hill turns that far);
    /// leaving the track first cancels it. Nothing counts while the challenge forbids scoring.
    /// </summary>
    public class LoopedScoreController : MonoBehaviour
    {
        private const float FullTurn = 360f;

        public UnityAction<int> OnScoreUpdated;
        public UnityAction<int> OnSimpleScored;
        public UnityAction OnScoreCanceled;

        [Header("Settings")]
        [SerializeField] private int loopScore = 100;
        [SerializeField] private float minShownAngle = 90f;

        [Header("Dependencies")]
        [SerializeField] private GameContext gameContext;
        [SerializeField] private Rigidbody2D playerBody;

        private ScoreController scoreController;
        private PassengerScoreController passengerScoreController;
        private ChallengeController challengeController;
        private PlayerGroundController playerGroundController;
        private Vector2 prevVelocity;
        private float angle;
        private int score;

        private void Awake()
        {
            scoreController = gameContext.ScoreController;
            passengerScoreController = gameContext.PassengerScoreController;
            challengeController = gameContext.ChallengeController;
            playerGroundController = gameContext.PlayerGroundController;
        }

        private void FixedUpdate()
        {
            var velocity = playerBody.velocity;
            if (playerGroundController.IsNearGround && challengeController.CanScore())
            {
                angle += Vector2.SignedAngle(prevVelocity, velocity);
                UpdateScore(Mathf.Abs(angle));
            }
            else
            {
                Cancel();
            }

            prevVelocity = velocity;
        }

        private void UpdateScore(float turned)
        {
            if (turned >= FullTurn)
            {
                // The running score ends on the total, as a perfect flight's does, so the last pulse
                // of the pop-up shows it.
                OnScoreUpdated?.Invoke(loopScore);
                OnSimpleScored?.Invoke(loopScore);
                scoreController.IncreaseScore(loopScore, false);
                passengerScoreController.AddScore(loopScore);
                angle = 0f;
                score = 0;
            }
            else if (turned > minShownAngle)
            {
                var value = Mathf.FloorToInt(loopScore * turned / FullTurn);
                if (value != score)
                {
                    score = value;
                    OnScoreUpdated?.Invoke(score);
                }
            }
        }

        private void Cancel()
        {
            if (score > 0)
                OnScoreCanceled?.Invoke();
            angle = 0f;
            score = 0;
        }
    }
}
