/*
 * Puts power-up conditions in front of the base invitation check: an invitation passes only if
 * reminders are on, the power-up is Active and enough games have passed since its last use.
 */
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Output.Common;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class PowerUpInvitationController<TInviatationData, TPowerUpController, TPowerUpControllerData> : BaseInvitationController<TInviatationData> where TInviatationData : PowerUpInvitationData where TPowerUpController : IPowerUpController<TPowerUpControllerData> where TPowerUpControllerData : PowerUpControllerData
    {
        private readonly TPowerUpController powerUpController;

        public PowerUpInvitationController(TInviatationData config, TPowerUpController powerUpController) : base(config)
        {
            this.powerUpController = powerUpController;
        }

        public override bool CanShow(int gamesPlayed)
        {
            if (config.RemindAfterGames < 0)
            {
                return false;
            }

            if (powerUpController.State != PowerUpControllerStateEnum.Active)
            {
                return false;
            }

            // With RemindAfterGames 5 and last use in game 7, game 10 gives 3 and is refused,
            // while game 12 gives 5 and goes on to the base check.
            if (gamesPlayed - powerUpController.ControllerData.LastGameUsed < config.RemindAfterGames)
            {
                return false;
            }

            return base.CanShow(gamesPlayed);
        }
    }
}
