/*
 * Ties the average-score power-up to the track. When the power-up is already in use at start, or
 * becomes active later, the path is rebuilt for a fast start. When a challenge begins, the
 * power-up is switched off and the path is rebuilt for a normal start. The rebuild in Start runs
 * before base.Start launches the state polling. The activation handler is attached after the base
 * subscriptions and detached before them.
 */
using H.Games.Rollercoaster.Common.Analytics;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Paths;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    public class AverageScorePowerUpControllerMediator : PowerUpControllerMediator<AverageScorePowerUpController, PowerUpData, AverageScorePowerUpControllerData,
    AverageScoreAnalyticsEventData>
    {
        /// <summary>
        /// Assigned in the inspector. It is the only object whose fast-start and normal-start
        /// rebuilds this mediator triggers.
        /// </summary>
        [SerializeField]
        private PathController pathController;

        protected override AverageScorePowerUpController GetPowerUpController()
        {
            return this.gameContext.AverageScorePowerUpController;
        }

        protected override void Start()
        {
            // Checked before base.Start, so a power-up already in use at scene start gets its
            // fast-start path before the first poll.
            if (this.GetPowerUpController().IsUsed)
            {
                this.pathController.RebuildForFastStart();   
            }
            
            base.Start();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            AverageScorePowerUpController powerUpController = this.GetPowerUpController();
            powerUpController.OnActivated += this.ProcessItemActivated;
        }
        
        protected override void OnDisable()
        {
            AverageScorePowerUpController powerUpController = this.GetPowerUpController();
            powerUpController.OnActivated -= this.ProcessItemActivated;
            
            base.OnDisable();
        }


        /// <summary>
        /// Runs whenever the controller fires OnActivated, which the base controller does from Use
        /// and from Init when the limit is reached.
        /// </summary>
        private void ProcessItemActivated()
        {
            this.pathController.RebuildForFastStart();
        }

        /// <summary>
        /// The base call sets hidden to stop polling. A used power-up is then deactivated, and the
        /// path goes back to the normal start so the challenge does not get the fast start.
        /// </summary>
        protected override void HandleChallengeActivated(ChallengeTypeEnum type)
        {
            base.HandleChallengeActivated(type);
            
            if (this.GetPowerUpController().IsUsed)
            {
                this.GetPowerUpController().Deactivate();
                this.pathController.RebuildForStart();
            }
        }
    }
}
