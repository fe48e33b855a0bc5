/*
 * MonoBehaviour base that connects a power-up controller to its button and to game events. Awake
 * caches the game and challenge controllers and the config service, and builds one reused wait.
 * Start launches a coroutine that calls the controller's Update every updateInterval seconds until
 * play begins, a challenge activates or the limit is reached. A click activates the power-up, and
 * a remote config change re-runs Init. Subclasses supply the controller and must call the base
 * methods in their overrides so that subscriptions stay balanced.
 */
using System.Collections;
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Challenges;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public abstract class PowerUpControllerMediator<TPowerUpController,
        TPowerUpData, TPowerUpControllerData, TAnalyticsEventData> : MonoBehaviour
        where TPowerUpController : PowerUpController<TPowerUpData, TPowerUpControllerData, TAnalyticsEventData>
        where TPowerUpData : PowerUpData
        where TPowerUpControllerData : PowerUpControllerData
        where TAnalyticsEventData : PowerUpAnalyticsEventData
    {
        /// <summary>
        /// Seconds between polls. It is read once in Awake, so later changes have no effect.
        /// </summary>
        [SerializeField]
        private float updateInterval;
        
        [SerializeField]
        private Button button;

        /// <summary>
        /// Assigned in the inspector. Awake reads from it straight away, and subclasses use it to
        /// reach their controllers.
        /// </summary>
        [SerializeField]
        protected GameContext gameContext;
        
        private GameStateController gameStateController;
        private ChallengeController challengeController;
        private IConfigService configService;
        
        /// <summary>
        /// One WaitForSeconds is built once and yielded on every loop, instead of a new one each
        /// poll.
        /// </summary>
        private WaitForSeconds updateEnumerator;

        /// <summary>
        /// This private flag is only ever set to true, so once polling stops it does not resume for
        /// this component.
        /// </summary>
        private bool hidden;

        protected abstract TPowerUpController GetPowerUpController();
        
        
        protected virtual void Awake()
        {
            this.gameStateController = this.gameContext.GameStateController;
            this.challengeController = this.gameContext.ChallengeController;
            
            var coreContext = HContext.GetContext<CalsaLio.Core.CoreContext>();
            this.configService = coreContext.injectionBinder.GetInstance<IConfigService>();
            
            this.updateEnumerator = new WaitForSeconds(this.updateInterval);
        }

        protected virtual void Start()
        {
            this.StartCoroutine(this.UpdateStateRoutine());
        }

        private IEnumerator UpdateStateRoutine()
        {
            // The condition is checked only after each wait, so the loop can run for up to one
            // more interval after hidden is set. Reaching ReachedLimit ends the coroutine for
            // good.
            while (!this.hidden && this.GetPowerUpController().State != PowerUpControllerStateEnum.ReachedLimit)
            {
                this.GetPowerUpController().Update();
                yield return this.updateEnumerator;
            }
        }

        protected virtual void OnEnable()
        {
            // Every subscription here has a matching removal in OnDisable.
            this.button.onClick.AddListener(this.HandleButtonClicked);

            this.gameStateController.OnStateChanged += this.HandleGameStateChanged;
            
            this.challengeController.OnChallengeActivated += this.HandleChallengeActivated;
            
            this.configService.OnChanged.AddListener(this.HandleRemoteConfigChanged);
        }
        
        protected virtual void OnDisable()
        {
            // A destroyed button or a missing gameContext skips the matching removals. The config
            // listener is always removed.
            if (this.button != null)
            {
                this.button.onClick.RemoveListener(this.HandleButtonClicked);
            }

            if (this.gameContext != null)
            {
                this.gameStateController.OnStateChanged -= this.HandleGameStateChanged;
                this.challengeController.OnChallengeActivated -= this.HandleChallengeActivated;
            }
            
            this.configService.OnChanged.RemoveListener(this.HandleRemoteConfigChanged);
        }

        private void HandleButtonClicked()
        {
            // Starts a purchase with the controller's current offer.
            this.GetPowerUpController().Activate();
        }
        
        /// <summary>
        /// Polling stops once the run starts; other states leave hidden unchanged.
        /// </summary>
        private void HandleGameStateChanged(GameStateEnum state)
        {
            if (state == GameStateEnum.Playing)
            {
                this.hidden = true;
            }
        }

        /// <summary>
        /// Subclasses call this first and then deactivate their power-up.
        /// </summary>
        protected virtual void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            this.hidden = true;
        }

        private void HandleRemoteConfigChanged()
        {
            // A config change can enable or disable the power-up, so its initial state is rebuilt.
            this.GetPowerUpController().Init();
        }
    }
}
