/*
 * Tracks one airborne stretch at a time. A jump opens it, Update turns the elapsed air time into
 * whole points, and a landing, crash or death closes it through Land. Scored landings hand the
 * points to both the run score and the passenger score. A crash or death only announces the
 * cancellation. Each new jump resets flightTime and score.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Scores
{
    /// <summary>
    /// Counts points for time in the air from take-off to landing: a perfect landing multiplies
    /// them, a simple one keeps them, a crash or death cancels them. Nothing counts while the
    /// challenge forbids scoring.
    /// </summary>
    public class FlightScoreController : MonoBehaviour
    {
        /// <summary>
        /// Gives the running points of the open flight, and is raised only when the whole-point
        /// value changes.
        /// </summary>
        public UnityAction<int> OnScoreUpdated;
        public UnityAction<int> OnPerfectScoreUpdated;
        public UnityAction<int> OnSimpleScored;
        public UnityAction<int> OnPerfectScored;
        public UnityAction OnScoreCanceled;

        /// <summary>
        /// scorePerSecond is the points per second of air time; with 10, a flight of 2.35 s gives
        /// 23 points.
        /// </summary>
        [Header("Settings")]
        [SerializeField] private float scorePerSecond = 10f;
        [SerializeField] private int perfectMultiplier = 2;

        [Header("Dependencies")]
        [SerializeField] private GameContext gameContext;
        [SerializeField] private PlayerController playerController;
        [SerializeField] private PlayerLandingController playerLandingController;

        private ScoreController scoreController;
        private PassengerScoreController passengerScoreController;
        private ChallengeController challengeController;
        private PlayerHealthController playerHealthController;
        private bool flying;
        private float flightTime;
        private int score;

        /// <summary>
        /// Takes the shared controllers from the game context here, which runs before OnEnable
        /// subscribes to the health controller.
        /// </summary>
        private void Awake()
        {
            scoreController = gameContext.ScoreController;
            passengerScoreController = gameContext.PassengerScoreController;
            challengeController = gameContext.ChallengeController;
            playerHealthController = gameContext.PlayerHealthController;
        }

        private void OnEnable()
        {
            playerController.OnJumped += ProcessJumped;
            playerLandingController.OnSimpleLanded += ProcessSimpleLanded;
            playerLandingController.OnPerfectLanded += ProcessPerfectLanded;
            playerLandingController.OnCrashed += ProcessCrashed;
            playerHealthController.OnPlayerDied += Cancel;
        }

        /// <summary>
        /// The two serialized controllers are skipped when null, which for Unity objects includes
        /// destroyed ones; the health controller is unsubscribed without a check.
        /// </summary>
        private void OnDisable()
        {
            if (playerController != null)
                playerController.OnJumped -= ProcessJumped;
            if (playerLandingController != null)
            {
                playerLandingController.OnSimpleLanded -= ProcessSimpleLanded;
                playerLandingController.OnPerfectLanded -= ProcessPerfectLanded;
                playerLandingController.OnCrashed -= ProcessCrashed;
            }
            playerHealthController.OnPlayerDied -= Cancel;
        }

        /// <summary>
        /// The ground controller may report leaving the ground again mid-flight; the flight keeps
        /// its time.
        /// </summary>
        private void ProcessJumped()
        {
            if (flying)
                return;
            flying = true;
            flightTime = 0f;
            score = 0;
        }

        private void Update()
        {
            // While the challenge forbids scoring, time stops adding up but the flight stays open,
            // so points resume from where they stopped.
            if (!flying || !challengeController.CanScore())
                return;

            flightTime += Time.deltaTime;
            // Flooring keeps whole points: at 10 per second, 0.19 s gives 1 and 0.09 s gives 0.
            var value = Mathf.FloorToInt(flightTime * scorePerSecond);
            if (value != score)
            {
                score = value;
                OnScoreUpdated?.Invoke(score);
            }
        }

        private void ProcessSimpleLanded()
        {
            // Land ends the flight even when it returns false, so a landing with zero points, or
            // with no flight open, raises nothing.
            if (Land())
            {
                OnSimpleScored?.Invoke(score);
                Commit(false);
            }
        }

        private void ProcessPerfectLanded()
        {
            if (Land())
            {
                // The points are multiplied before both events and the commit, so listeners and
                // totals all see the new value: 15 becomes 30 with a multiplier of 2.
                score *= perfectMultiplier;
                OnPerfectScoreUpdated?.Invoke(score);
                OnPerfectScored?.Invoke(score);
                Commit(true);
            }
        }

        private void ProcessCrashed(float damage)
        {
            Cancel();
        }

        /// <summary>
        /// Serves both crashes and the death event; a flight that has no points ends silently.
        /// </summary>
        private void Cancel()
        {
            if (Land())
                OnScoreCanceled?.Invoke();
        }

        /// <summary>
        /// Ends the flight; true when it earned points.
        /// </summary>
        private bool Land()
        {
            // Read before flying is cleared, so a second landing event for the same flight returns
            // false and cannot score twice.
            var scored = flying && score > 0;
            flying = false;
            return scored;
        }

        /// <summary>
        /// Both receivers get the same points; the passenger score multiplies them by the number of
        /// passengers still on board.
        /// </summary>
        private void Commit(bool isPerfect)
        {
            scoreController.IncreaseScore(score, isPerfect);
            passengerScoreController.AddScore(score);
        }
    }
}
