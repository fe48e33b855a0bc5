/*
 * Hosts a power-up controller as a component. Start initialises the controller and then polls its
 * Update at a fixed interval until the power-up is used or hidden. Hidden is set as soon as a game
 * starts or a challenge is activated. ActivatePowerUp is the entry point for the purchase.
 */
using System.Collections;
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Common.Wrappers;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Output;
using JetBrains.Annotations;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps {
    public abstract class
        PowerUpControllerBehaviour<TPowerUpController, TPowerUpData, TAnalyticsEventData> :
            MonoBehaviourWrapper<TPowerUpController>
        where TPowerUpController : PowerUpController<TPowerUpData, TAnalyticsEventData> where TPowerUpData : PowerUpData where TAnalyticsEventData : PowerUpAnalyticsEventData {
        [SerializeField] private float updateInterval;
        [SerializeField] private GameplayController gameplayController;
        [SerializeField] protected GameContext gameContext;

        /// <summary>
        /// A single WaitForSeconds is built in Awake and reused by every loop iteration.
        /// </summary>
        private WaitForSeconds updateEnumerator;

        private bool hidden;

        protected override void Awake() {
            updateEnumerator = new WaitForSeconds(updateInterval);
        }

        private void Start() {
            Item.Init();
            StartCoroutine(UpdateStateRoutine());
        }

        private IEnumerator UpdateStateRoutine() {
            // Both flags are checked before each poll, so after hiding or use at most the pending
            // wait elapses and then the coroutine ends. Nothing in this class clears hidden.
            while (!hidden && !Item.Activated) {
                Item.Update();
                yield return updateEnumerator;
            }
        }

        protected virtual void OnEnable() {
            gameplayController.OnGameStarted += ProcessGameStarted;
            gameContext.ChallengeController.OnChallengeActivated += HandleChallengeActivated;
        }

        protected virtual void OnDisable() {
            // The null checks cover teardown, when the referenced objects may already be
            // destroyed.
            if (gameplayController != null) {
                gameplayController.OnGameStarted -= ProcessGameStarted;
            }

            if (gameContext != null) {
                gameContext.ChallengeController.OnChallengeActivated -= HandleChallengeActivated;
            }
        }

        private void ProcessGameStarted() {
            hidden = true;
        }

        private void HandleChallengeActivated(ChallengeTypeEnum type) {
            hidden = true;
        }

        [UsedImplicitly]
        public void ActivatePowerUp() {
            Item.Activate();
        }
    }
}
