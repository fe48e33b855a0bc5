/*
 * Hides a button when play begins or a challenge is activated. Entering the Playing state disables
 * input at once and plays the hide animation after animationDelay. Activating a challenge
 * deactivates the button's object immediately.
 */
using System.Collections;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Common {
    /// <summary>
    /// RequireComponent guarantees the Animator and Button that Awake fetches from this object.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Button))]
    public class GameplayStateDependentButton : MonoBehaviour {
        [SerializeField] private float animationDelay;
        [SerializeField] protected GameContext gameContext;

        private Animator animator;
        private Button button;

        private void Awake() {
            animator = GetComponent<Animator>();
            button = GetComponent<Button>();
        }

        private void OnEnable() {
            gameContext.GameStateController.OnStateChanged += ProcessGameStateChanged;
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
        }

        private void OnDisable() {
            if (gameContext != null) {
                gameContext.GameStateController.OnStateChanged -= ProcessGameStateChanged;
                gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
            }
        }

        private void ProcessGameStateChanged(GameStateEnum state) {
            if (state != GameStateEnum.Playing) return;
            // Input is disabled before the delay, so the button cannot be clicked while it waits
            // to animate out.
            button.interactable = false;
            StartCoroutine(HideAnimation());
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type) {
            // Deactivating the object skips the animation and triggers this component's OnDisable,
            // which drops both subscriptions.
            button.interactable = false;
            button.gameObject.SetActive(false);
        }

        private IEnumerator HideAnimation() {
            yield return new WaitForSeconds(animationDelay);
            animator.SetBool("shown", false);
        }
    }
}
