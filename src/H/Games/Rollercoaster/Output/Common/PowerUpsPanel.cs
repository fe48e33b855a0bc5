/*
 * Slides the panel's buttons off screen when the game enters Playing, then deactivates them;
 * activating a challenge deactivates them at once with no animation. Awake caches the state
 * controller and the child buttons active at that moment, and OnEnable subscribes to both events
 * through them. Only buttons still active take part in the slide, staggered by the config's
 * interval, and the sequence ends by switching off every cached button.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Common
{
    public class PowerUpsPanel : MonoBehaviour
    {
        [SerializeField] private PowerUpsPanelConfig config;
        [SerializeField] protected GameContext gameContext;

        private GameStateController gameStateController;
        private Button[] buttons;

        private void Awake()
        {
            gameStateController = gameContext.GameStateController;
            buttons = GetComponentsInChildren<Button>();
        }

        private void OnEnable()
        {
            gameStateController.OnStateChanged += HandleGameStateChanged;
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
        }

        private void OnDisable()
        {
            if (gameStateController != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }

            if (gameContext != null)
            {
                gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
            }
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            if (state == GameStateEnum.Playing)
            {
                HideButtons();
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            DisableButtons();
        }

        private void HideButtons()
        {
            Sequence sequence = DOTween.Sequence();

            // Walks from last child to first, with k counting only active buttons: with three
            // active buttons and a 0.1 interval, the last starts at once, the middle after 0.1 and
            // the first after 0.2.
            for (int i = (buttons.Length - 1), k = 0; i >= 0; i--)
            {
                Button button = buttons[i];
                if (!button.IsActive()) continue;

                sequence.Insert(0f, button.GetComponent<RectTransform>()
                    .DOAnchorPosX(config.HidePositionX, config.HideDuration)
                    .SetDelay(config.HideInterval * (k++)));
            }

            sequence.AppendCallback(DisableButtons);
            sequence.Play();
        }

        private void DisableButtons()
        {
            foreach (Button button in buttons)
            {
                button.interactable = false;
                button.gameObject.SetActive(false);
            }
        }
    }
}
