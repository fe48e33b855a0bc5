using H.Games.Rollercoaster.Gameplay.PowerUps;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Gameplay.Scores
{
    /// <summary>
    /// Passengers still on board earn the points of every scored flight or loop again, each one.
    /// </summary>
    public class PassengerScoreController
    {
        public UnityAction<int> OnScoreUpdated;

        private readonly PassengersPowerUpController passengersPowerUpController;

        /// <summary>
        /// Health left over max health; passengers are lost with it.
        /// </summary>
        public float Ratio { get; set; } = 1f;

        /// <summary>
        /// Rounds up like SavePassengers: 3 passengers at ratio 0.5 keep 2.
        /// </summary>
        public int Count => Mathf.CeilToInt(passengersPowerUpController.PassengersCount * Ratio);

        public PassengerScoreController(PassengersPowerUpController passengersPowerUpController)
        {
            this.passengersPowerUpController = passengersPowerUpController;
        }

        public void AddScore(int score)
        {
            if (Count > 0)
                OnScoreUpdated?.Invoke(score * Count);
        }
    }
}
