/*
 * Ties a set of invitation views to game events. The views appear when the subclass's invitation
 * controller raises OnShown. They disappear when the game state turns to Playing or when any
 * challenge is activated. Awake caches the controllers from gameContext and asks the subclass for
 * its invitation controller; OnEnable subscribes the three handlers and OnDisable removes them.
 * gameContext must be assigned before Awake, and GetInvitationController must already be able to
 * answer at that point.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Output.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges
{
    public abstract class BaseInvitationMediator : MonoBehaviour
    {
        [SerializeField]
        protected GameContext gameContext;

        private GameStateController gameStateController;

        private ChallengeController challengeController;

        private IInvitationController invitationController;
        
        protected abstract IInvitationController GetInvitationController();

        protected abstract void ShowViews();

        protected abstract void HideViews();

        protected virtual void Awake()
        {
            gameStateController = gameContext.GameStateController;
            challengeController = gameContext.ChallengeController;
            invitationController = GetInvitationController();
        }

        protected virtual void OnEnable()
        {
            gameStateController.OnStateChanged += HandleGameStateChanged;
            challengeController.OnChallengeActivated += HandleChallengeActivated;
            invitationController.OnShown += HandleInvitationShown;
        }

        protected virtual void OnDisable()
        {
            // The controllers were cached in Awake; this check only skips unsubscribing when the
            // context reference itself reads as null.
            if (gameContext != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
                challengeController.OnChallengeActivated -= HandleChallengeActivated;
                invitationController.OnShown -= HandleInvitationShown;
            }
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            if (state == GameStateEnum.Playing)
            {
                HideViews();
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            HideViews();
        }

        private void HandleInvitationShown()
        {
            ShowViews();
        }
    }
}
