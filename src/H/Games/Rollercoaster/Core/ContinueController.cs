/*
 * Places the trolley chain at the start of the path and rebuilds the level when a run is
 * continued. On Start it reads the continue trolley count from config and runs Prepare. When the
 * game state becomes ContinueIdle it runs ResetForContinue: it pauses time, resets the pools and
 * the path at the lead trolley's x, and repositions the trolleys. It then notifies every
 * IContinueAware and restores the time scale. Both coroutines disable the follower joints and wait
 * a frame between steps.
 */
using System.Collections;
using System.Linq;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Context;
using CalsaLio.API;
using H.Games.Rollercoaster.Paths;
using H.Games.Rollercoaster.Gameplay.Common;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Core {
  public class ContinueController : MonoBehaviour {
    [Header("Settings")]
    [SerializeField] private Vector3 startOffset;
    [SerializeField] public Vector3[] FollowTrolleySpacings;

    [Header("Dependencies")]
    [SerializeField] private PathController pathController;
    [SerializeField] private GameContext gameContext;
    [SerializeField] private Rigidbody2D[] trolleyBodies;
    
    private GameStateController gameStateController;
    private TimeScaleController timeScaleController;
    private PauseController pauseController;
    /// <summary>
    /// Stays zero if the config is missing, and then InitPlayerPosition deactivates every trolley
    /// body.
    /// </summary>
    private int numOfContinueTrolleys;

    private void Awake() {
      gameStateController = gameContext.GameStateController;
      timeScaleController = gameContext.TimeScaleController;
      pauseController = gameContext.PauseController;
    }

    private void Start() {
      var gameCustomConfig = HApi.Utils.GetConfig<GameCustomConfig>();
      if (gameCustomConfig != null) {
        numOfContinueTrolleys = gameCustomConfig.NumOfContinueTrolleys;
      } else {
        Debug.LogError("Custom config not found.");
      }
      StartCoroutine(Prepare());
    }

    /// <summary>
    /// The order matters: joints are turned off, one frame passes, the positions are set, one more
    /// frame passes, and only then does every IPreparable get Prepare, so preparables see the
    /// trolleys already placed.
    /// </summary>
    public IEnumerator Prepare() {
      DisableJoints();
      yield return null;
      InitPlayerPosition();
      yield return null;
      PrepareChildren();
    }

    #region Event handlers

    private void OnEnable() {
      gameStateController.OnStateChanged += HandleGameStateChanged;
    }

    private void OnDisable() {
      if (gameContext != null) {
        gameStateController.OnStateChanged -= HandleGameStateChanged;
      }
    }

    private void HandleGameStateChanged(GameStateEnum state) {
      if (state == GameStateEnum.ContinueIdle) {
        StartCoroutine(ResetForContinue());
      }
    }

    /// <summary>
    /// Pause sets Time.timeScale to 0, but yield return null counts rendered frames, so the
    /// coroutine still finishes while paused. RebuilPath must read the lead trolley's position
    /// before InitPlayerPosition moves it back to the path start.
    /// </summary>
    public IEnumerator ResetForContinue() {
      pauseController.Pause();
      RebuilPath();
      DisableJoints();
      yield return null;
      InitPlayerPosition();
      yield return null;
      ResetChildren();
      timeScaleController.ResetForContinue();
      pauseController.Unpause(timeScaleController.CurrentTimeScale);
    }

    /// <summary>
    /// Index 0 is the lead trolley, so only the followers from index 1 on have their Joint2D turned
    /// off.
    /// </summary>
    private void DisableJoints() {
      for (int i = 1; i < trolleyBodies.Length; i++) {
        trolleyBodies[i].GetComponent<Joint2D>().enabled = false;
      }
    }

    private void RebuilPath() {
      var playerPosition = trolleyBodies[0].position;      
      gameContext.CurrencyPool.ResetToPosition(playerPosition);
      gameContext.BatsOnTriggerPool.ResetToPosition(playerPosition);
      gameContext.BatsOffTriggerPool.ResetToPosition(playerPosition);
      gameContext.LettersPool.Clear();
      pathController.RebuildForContinue(playerPosition.x);
    }

    /// <summary>
    /// Needs at least three trolley bodies and two FollowTrolleySpacings entries. Bodies at index
    /// numOfContinueTrolleys and above are deactivated; for example, a count of 2 hides the third.
    /// The lead sits at the first segment plus startOffset plus the first spacing. Each follower
    /// sits one spacing behind the body before it, and its spring distance is set to that spacing's
    /// length.
    /// </summary>
    private void InitPlayerPosition() {
      for (int i = 0; i < trolleyBodies.Length; i++) {
        var body = trolleyBodies[i];
        body.gameObject.SetActive(i < numOfContinueTrolleys);
      }

      var part = pathController.FirstPart;
      var segment = part.FirstSegment;
      var mainOffset = segment.RealPosition + startOffset + FollowTrolleySpacings[0];
      trolleyBodies[0].position = mainOffset;
      trolleyBodies[1].position = mainOffset - FollowTrolleySpacings[0];
      trolleyBodies[2].position = mainOffset - FollowTrolleySpacings[0] - FollowTrolleySpacings[1];
      trolleyBodies[1].GetComponent<SpringJoint2D>().distance = FollowTrolleySpacings[0].magnitude;
      trolleyBodies[2].GetComponent<SpringJoint2D>().distance = FollowTrolleySpacings[1].magnitude;
    }

    private void PrepareChildren() {
      // FindObjectsOfType returns only active objects, so preparables on inactive objects are
      // skipped.
      var preparables = FindObjectsOfType<MonoBehaviour>().OfType<IPreparable>();
      foreach (var preparable in preparables) {
        preparable.Prepare();
      }
    }

    private void ResetChildren() {
      var continueAwares = FindObjectsOfType<MonoBehaviour>().OfType<IContinueAware>();
      foreach (var continueAware in continueAwares) {
        continueAware.InitForContinue();
      }
    }

    #endregion
  }
}
