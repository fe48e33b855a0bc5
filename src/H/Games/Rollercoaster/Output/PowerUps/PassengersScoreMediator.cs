/*
 * Feeds the passengers score display from gameplay controllers held by the serialized context.
 * Awake caches the controllers, OnEnable subscribes to power-up lifecycle, passenger score and
 * player health events, and Start shows a zero score with the current passengers count. Health
 * changes set the passenger score ratio and choose the decrease or increase animation for the
 * count. Points reach the main score controller only when the display's score animation raises its
 * callback, not when the passenger score itself changes.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Gameplay.Scores;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class PassengersScoreMediator : MonoBehaviour
    {
        [SerializeField]
        private PassengersScoreDisplay scoreDisplay;
        [SerializeField]
        private GameContext gameContext;

        private PassengersPowerUpController passengersPowerUpController;
        private PassengerScoreController passengerScoreController;
        private ScoreController scoreController;
        private PlayerHealthController playerHealthController;

        private void Awake()
        {
            passengersPowerUpController = gameContext.PassengersPowerUpController;
            passengerScoreController = gameContext.PassengerScoreController;
            scoreController = gameContext.ScoreController;
            playerHealthController = gameContext.PlayerHealthController;
        }

        /// <summary>
        /// Start runs after OnEnable has subscribed, and sets the display to no score and the
        /// current count.
        /// </summary>
        private void Start()
        {
            UpdateScore(0);
            UpdateCount();
        }

        private void OnEnable()
        {
            passengersPowerUpController.OnInitialized += HandlePassengersPowerUpInitialized;
            passengersPowerUpController.OnActivated += HandlePassengersPowerUpActivated;
            passengersPowerUpController.OnDeactivated += HandlePassengersPowerUpDeactivated;
            passengerScoreController.OnScoreUpdated += HandleScoreUpdated;
            playerHealthController.OnPlayerHealthUpdated += HandlePlayerHealthUpdated;
            scoreDisplay.OnScoreUpdated += HandleDisplayScoreUpdated;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                passengersPowerUpController.OnInitialized -= HandlePassengersPowerUpInitialized;
                passengersPowerUpController.OnActivated -= HandlePassengersPowerUpActivated;
                passengersPowerUpController.OnDeactivated -= HandlePassengersPowerUpDeactivated;
                passengerScoreController.OnScoreUpdated -= HandleScoreUpdated;
                playerHealthController.OnPlayerHealthUpdated -= HandlePlayerHealthUpdated;
            }

            if (scoreDisplay != null)
            {
                scoreDisplay.OnScoreUpdated -= HandleDisplayScoreUpdated;
            }
        }

        private void HandlePassengersPowerUpInitialized()
        {
            UpdateCount();

            // Hide is needed for the case where the count has not changed, because IncreaseCount
            // ignores a repeated value and would leave the icon as it was.
            if (passengersPowerUpController.PassengersCount <= 0)
            {
                scoreDisplay.Hide();
            }
        }

        private void HandlePassengersPowerUpActivated()
        {
            UpdateCount();
        }

        private void HandlePassengersPowerUpDeactivated()
        {
            scoreDisplay.Hide();
        }

        private void HandleScoreUpdated(int score)
        {
            // Score updates are shown only while the power-up is marked used; any other update is
            // dropped.
            if (passengersPowerUpController.IsUsed)
            {
                UpdateScore(score);
            }
        }

        private void HandlePlayerHealthUpdated(float health)
        {
            // The ratio is health as a fraction of MaxHealth, so 30 of 100 gives 0.3. Anything
            // below 1 minus Epsilon plays the decrease animation, while full health plays the
            // increase one; the ratio is set before Count is read.
            passengerScoreController.Ratio = health / playerHealthController.MaxHealth;

            if (passengerScoreController.Ratio < 1 - Mathf.Epsilon)
            {
                scoreDisplay.DecreaseCount(passengerScoreController.Count);
            }
            else
            {
                scoreDisplay.IncreaseCount(passengerScoreController.Count);
            }
        }

        private void HandleDisplayScoreUpdated(int score)
        {
            // Receives the display's final score once its animation reaches the callback point,
            // and passes it on to the main score controller.
            scoreController.IncreaseScore(score, false);
        }

        private void UpdateCount()
        {
            scoreDisplay.IncreaseCount(passengersPowerUpController.PassengersCount);
        }

        private void UpdateScore(int score)
        {
            scoreDisplay.SetScore(score);
        }
    }
}
