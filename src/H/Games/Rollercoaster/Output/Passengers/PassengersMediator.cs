/*
 * Drops a passenger from a UI anchor onto one of several world targets each time the passengers
 * power-up activates. Targets are used in turn: with three entries in tos, successive drops go to
 * 0, 1, 2, then 0 again.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Passengers
{
    public class PassengersMediator : MonoBehaviour
    {
        [SerializeField]
        private GameContext gameContext;

        [SerializeField]
        private RectTransform from;

        [SerializeField]
        private Transform[] tos;

        private PassengersPowerUpController passengersPowerUpController;

        private PassengersPool pool;

        private int index;

        private Vector3 fromPosition;

        private void Awake()
        {
            passengersPowerUpController = gameContext.PassengersPowerUpController;
            pool = gameContext.PassengersPool;
        }

        private void Start()
        {
            // The RectTransform's position is treated as a screen point and converted once, so
            // later moves of the anchor are not picked up.
            fromPosition = Camera.main.ScreenToWorldPoint(from.position);
        }

        private void OnEnable()
        {
            passengersPowerUpController.OnActivated += HandlePassengersPowerUpControllerActivated;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                passengersPowerUpController.OnActivated -= HandlePassengersPowerUpControllerActivated;
            }
        }

        private void HandlePassengersPowerUpControllerActivated()
        {
            const int MAX_TRIES = 10;

            // Up to ten fetched passengers are tried, skipping any still mid-drop. If all of them
            // are busy, only a warning is logged and the target index does not advance.
            for (int t = 0; t < MAX_TRIES; t++)
            {
                PassengerView passenger = pool.FetchNext();

                if (!passenger.Dropping)
                {
                    passenger.Drop(fromPosition, tos[index].position);

                    index++;
                    index %= tos.Length;

                    return;
                }
            }

            Debug.LogWarning("Cannot spawn passenger :(");
        }
    }
}
