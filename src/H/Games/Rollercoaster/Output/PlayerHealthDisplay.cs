/*
 * Keeps a progress bar in step with player health, turning each health update into a fraction of
 * the maximum.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Player;
using UnityEngine;

namespace H.Games.Rollercoaster.Output
{
    public class PlayerHealthDisplay : MonoBehaviour
    {
        [Header("Dependencies")]
        [SerializeField]
        private ProgressBar progressBar = default;
        
        [SerializeField]
        private GameContext gameContext = default;

        private PlayerHealthController playerHealthController;
        
        public PlayerHealthDisplay()
        {
        }

        private void OnEnable()
        {
            // The controller is cached so OnDisable detaches from the same instance it attached
            // to.
            playerHealthController = gameContext.PlayerHealthController;
            playerHealthController.OnPlayerHealthUpdated += ProcessPlayerHealthUpdated;
        }

        private void OnDisable()
        {
            if (playerHealthController != null)
            {
                playerHealthController.OnPlayerHealthUpdated -= ProcessPlayerHealthUpdated;
            }
        }

        private void ProcessPlayerHealthUpdated(float health)
        {
            // Updates that arrive while the bar is inactive are dropped, so the bar keeps its last
            // value until the next update.
            if (progressBar.isActiveAndEnabled)
            {
                // For example, health 30 with MaxHealth 120 sets progress to 0.25.
                progressBar.SetProgress(health / playerHealthController.MaxHealth);
            }
        }
    }
}
