/*
 * Drives the game session between the platform API in HApi.Gameplay and the local controllers. On
 * Start it unpauses and runs GameMainController's preparation. The player's first input then
 * reports the game start once. HApi pause, continue and challenge-start callbacks are routed to
 * PauseController, GameMainController and the challenge controller. EndGame, which
 * GameMainController calls on player death, either runs a local continue or reports a loss.
 * Pausing always unpauses back to TimeScaleController's current scale, except for the focus
 * handler before the game starts.
 */
using System.Collections;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Customizing;
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.Inputs;
using CalsaLio.API;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Core
{
    public class GameplayController : MonoBehaviour
    {
        /// <summary>
        /// Raised once, after HApi.Gameplay.StartGame, on the first input.
        /// </summary>
        public UnityAction OnGameStarted;

        [Header("Dependencies")]
        [SerializeField]
        private GameMainController gameMainController;
        [SerializeField]
        private PauseController pauseController;
        [SerializeField]
        private TimeScaleController timeScaleController;
        [SerializeField]
        private InputController inputController;
        [SerializeField]
        private GameContext gameContext;

        [Header("Customizing")]
        [SerializeField]
        private GameCustomizing gameCustomizing;

        /// <summary>
        /// Set by the first input, and nothing here resets it. It also turns off the focus-based
        /// pausing in OnApplicationFocus.
        /// </summary>
        private bool gameStarted;
        /// <summary>
        /// Set in OnApplicationQuit, which Unity calls before objects are destroyed on exit.
        /// OnDestroy then skips the unsubscribe.
        /// </summary>
        private bool isQuitting;

        private void Awake()
        {
            // Subscribed in Awake rather than OnEnable, so the handlers stay attached while the
            // component is disabled.
            HApi.Gameplay.OnGamePause += ProcessGamePause;
            HApi.Gameplay.OnGameContinue += ProcessGameContinue;
            HApi.Gameplay.OnChallengeStart += ProcessChallengeStart;
        }

        private void OnApplicationQuit()
        {
            isQuitting = true;
        }

        private void OnDestroy()
        {
            // Handlers are removed only on a normal destroy such as a scene change, not when the
            // application is quitting.
            if (!isQuitting)
            {
                HApi.Gameplay.OnGamePause -= ProcessGamePause;
                HApi.Gameplay.OnGameContinue -= ProcessGameContinue;
                HApi.Gameplay.OnChallengeStart -= ProcessChallengeStart;
            }
        }

        private void ProcessGamePause(bool isPaused)
        {
            // Unpausing passes TimeScaleController's current scale, so any scale it holds at that
            // moment is restored rather than a default.
            if (isPaused)
                pauseController.Pause();
            else
                pauseController.Unpause(timeScaleController.CurrentTimeScale);
        }

        private void ProcessGameContinue()
        {
            ContinueGame();
        }

        private void ProcessChallengeStart(string challengeId)
        {
            // The challenge is activated before StartGame, so OnChallengeActivated listeners set
            // camera flips, gravity and movement config before play begins.
            gameContext.ChallengeController.ActivateChallenge(challengeId);
            HApi.Gameplay.StartGame();
        }

        private void Start()
        {
            PrepareGame();
        }

        public void PrepareGame()
        {
            StartCoroutine(PrepareGameInternal());
        }

        private IEnumerator PrepareGameInternal()
        {
            // Resumes on the next frame, so the unpause and preparation run after the first
            // frame's Start calls.
            yield return null;
            pauseController.Unpause(timeScaleController.CurrentTimeScale);
            // Unity runs the returned enumerator as a nested coroutine, and this coroutine ends
            // when it does.
            yield return gameMainController.PrepareGame();
        }

        private void OnEnable()
        {
            inputController.OnInputStarted += ProcessInputStarted;
        }

        private void OnDisable()
        {
            // Unity's null check is true for a destroyed InputController during teardown, so the
            // unsubscribe is skipped then.
            if (inputController != null)
                inputController.OnInputStarted -= ProcessInputStarted;
        }

        private void ProcessInputStarted()
        {
            // Later inputs are ignored, so StartGame and OnGameStarted fire at most once per
            // component.
            if (!gameStarted)
            {
                gameStarted = true;
                HApi.Gameplay.StartGame();

                if (OnGameStarted != null)
                    OnGameStarted();
            }
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            // Focus pausing only applies before the first input. After that, this handler does
            // nothing and pausing comes only through HApi's OnGamePause.
            if (!gameStarted)
            {
                if (!hasFocus)
                    pauseController.Pause();
                else
                    pauseController.Unpause();
            }
        }

        public void EndGame()
        {
            // With AlwaysContinue, a death never reaches HApi.Gameplay.LoseGame. The player is
            // reset through the same path as an HApi continue.
            if (gameCustomizing.AlwaysContinue)
                ContinueGame();
            else
                HApi.Gameplay.LoseGame();
        }

        private void ContinueGame()
        {
            StartCoroutine(ContinueGameInternal());
        }

        private IEnumerator ContinueGameInternal()
        {
            // Time stays paused while ContinueController resets the run. It is restored to the
            // current scale only after the reset has finished.
            pauseController.Pause();
            yield return gameMainController.ContinueGame();
            pauseController.Unpause(timeScaleController.CurrentTimeScale);
        }
    }
}
