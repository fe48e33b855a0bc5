/*
 * Offers to save passengers after the player dies and applies the saving once it succeeds. Each
 * death raises a counter, and the popup opens with the current save percent only when the offer
 * conditions hold. The action button asks the save controller to save; the popup closes and the
 * ratio goes to the power-up controller only when that controller reports OnPassengersSaved, while
 * the exit button just closes it.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using CalsaLio.API;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class SavePassengersMediator : MonoBehaviour
    {
        [SerializeField] private SavePassengersView view;
        [SerializeField] private GameContext gameContext;

        private PlayerHealthController playerHealthController;
        private SavePassengersController savePassengersController;
        private PassengersPowerUpController passengersPowerUpController;
        private int deathCounter;


        private void Awake()
        {
            playerHealthController = gameContext.PlayerHealthController;
            savePassengersController = gameContext.SavePassengersController;
            passengersPowerUpController = gameContext.PassengersPowerUpController;
        }

        private void OnEnable()
        {
            playerHealthController.OnPlayerDied += HandlePlayerDied;

            view.ActionButton.onClick.AddListener(HandleActionButtonClicked);
            view.ExitButton.onClick.AddListener(HandleExitButtonClicked);

            savePassengersController.OnPassengersSaved += HandlePassengersSaved;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                playerHealthController.OnPlayerDied -= HandlePlayerDied;
                savePassengersController.OnPassengersSaved -= HandlePassengersSaved;
            }

            if (view != null)
            {
                view.ActionButton.onClick.RemoveListener(HandleActionButtonClicked);
                view.ExitButton.onClick.RemoveListener(HandleExitButtonClicked);
            }
        }

        private void HandlePlayerDied()
        {
            deathCounter++;

            if (CanSavePassengers())
            {
                // The ratio is a fraction, so 0.333 becomes 33 after scaling by 100 and rounding.
                int percent = Mathf.RoundToInt(100f * savePassengersController.SavePassengersRatio);
                view.SetSavePercent(percent);
                view.Show();
            }
        }

        private bool CanSavePassengers()
        {
            // The first death never shows the offer; from the second on, a reward ad must be ready
            // and the power-up controller must allow saving.
            return deathCounter >= 2 && HApi.Utils.IsCustomRewardAdReady() && passengersPowerUpController.CanSavePassengers;
        }

        private void HandleActionButtonClicked()
        {
            // The view is not hidden here; hiding waits for OnPassengersSaved.
            savePassengersController.SavePassengers();
        }

        private void HandleExitButtonClicked()
        {
            view.Hide();
        }

        private void HandlePassengersSaved()
        {
            passengersPowerUpController.SavePassengers(savePassengersController.SavePassengersRatio);
            view.Hide();
        }
    }
}
