/*
 * Routes framework pause requests and application focus changes to PauseController.
 */
using H.Games.Rollercoaster.Context;
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Core {
  public class PauseControllerMediator : MonoBehaviour {
    [SerializeField] private GameContext gameContext;

    private PauseController pauseController;
    private TimeScaleController timeScaleController;
    private GameStateController gameStateController;

    private void Awake() {
      pauseController = gameContext.PauseController;
      timeScaleController = gameContext.TimeScaleController;
      gameStateController = gameContext.GameStateController;
    }

    #region Event handlers

    private void OnEnable() {
      HApi.Gameplay.OnGamePause += ProcessGamePause;
    }

    private void OnDisable() {
      HApi.Gameplay.OnGamePause -= ProcessGamePause;
    }

    private void ProcessGamePause(bool isPaused) {
      if (isPaused) {
        pauseController.Pause();
      }
      else {
        // Resuming applies TimeScaleController's current scale, not the one saved when Pause ran.
        pauseController.Unpause(timeScaleController.CurrentTimeScale);
      }
    }

    private void OnApplicationFocus(bool hasFocus) {
      // Focus changes pause or resume only while the state is Idle and do nothing here in other
      // states. Regaining focus restores the scale saved by Pause, and does nothing if the game
      // was not paused.
      if (gameStateController.State == GameStateEnum.Idle) {
        if (!hasFocus) {
          pauseController.Pause();
        }
        else {
          pauseController.Unpause();
        }
      }
    }

    #endregion
  }
}
