/*
 * Turns framework and gameplay events into GameStateController transitions. Input in Idle starts a
 * run, and input in ContinueIdle resumes a continued run; input while paused is ignored. A
 * framework continue request, or a death with AlwaysContinue set, moves the state to ContinueIdle.
 * Any other death ends the run and reports a loss to the framework, except while an active
 * challenge ignores death, when the death is dropped.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Inputs;
using H.Games.Rollercoaster.Gameplay.Player;
using CalsaLio.API;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;
using UnityEngine.Events;
using H.Games.Rollercoaster.Customizing;

namespace H.Games.Rollercoaster.Core {
  public class GameStateControllerMediator : MonoBehaviour {
    [SerializeField] private GameContext gameContext;

    private InputController inputController;
    private PauseController pauseController;
    private GameStateController gameStateController;
    private PlayerHealthController playerHealthController;
    private ChallengeController challengeController;
    private GameCustomizing gameCustomizing;

    private void Awake() {
      inputController = gameContext.InputController;
      pauseController = gameContext.PauseController;
      gameStateController = gameContext.GameStateController;
      playerHealthController = gameContext.PlayerHealthController;
      challengeController = gameContext.ChallengeController;
      gameCustomizing = gameContext.GameCustomizing;
    }

    #region Event handlers

    private void OnEnable() {
      HApi.Gameplay.OnGameContinue += HandleGameContinue;
      HApi.Gameplay.OnChallengeStart += ProcessChallengeStart;
      inputController.OnInputStarted += HandleInputStarted;
      playerHealthController.OnPlayerDied += HandlePlayerDied;
    }

    private void OnDisable() {
      HApi.Gameplay.OnGameContinue -= HandleGameContinue;
      HApi.Gameplay.OnChallengeStart -= ProcessChallengeStart;
      if (gameContext != null) {
        inputController.OnInputStarted -= HandleInputStarted;
        playerHealthController.OnPlayerDied -= HandlePlayerDied;
      }
    }

    private void HandleGameContinue() {
      gameStateController.ContinueGame();
    }

    private void ProcessChallengeStart(string challengeId) {
      // The challenge is active before the framework's game start, which a challenge run gets here.
      challengeController.ActivateChallenge(challengeId);
      HApi.Gameplay.StartGame();
    }

    private void HandleInputStarted() {
      // Only one branch can fire per call: StartGame moves the state to Playing, so the
      // ContinueIdle check below then fails. The framework start is skipped under an active
      // challenge because ProcessChallengeStart has already called it.
      if (gameStateController.State == GameStateEnum.Idle && !pauseController.Paused) {
        gameStateController.StartGame();
        if (!challengeController.IsActive()) {
          HApi.Gameplay.StartGame();
        }
      }

      if (gameStateController.State == GameStateEnum.ContinueIdle && !pauseController.Paused) {
        gameStateController.StartContinueGame();
      }
    }

    private void HandlePlayerDied() {
      if (challengeController.IsActive() && challengeController.IgnoreDeath()) return;
      
      // AlwaysContinue is the debug toggle from GameCustomizing. It sends the state to
      // ContinueIdle, which ContinueController answers by resetting the run, and LoseGame is never
      // called.
      if (gameCustomizing.AlwaysContinue) {
        gameStateController.ContinueGame();
      }
      else {
        gameStateController.EndGame();
        HApi.Gameplay.LoseGame();
      }
    }

    #endregion
  }
}
