/*
 * Binds the power-up invitation mediator to the acceleration power-up, taking both its invitation
 * controller and its power-up controller from the shared game context.
 */
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Output.Common;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class AccelerationInvitationMediator : PowerUpInvitationMediator<AccelerationPowerUpControllerData>
    {
        protected override IInvitationController GetInvitationController()
        {
            return gameContext.AccelerationInvitationController;
        }

        protected override IPowerUpController<AccelerationPowerUpControllerData> GetPowerUpController()
        {
            return gameContext.AccelerationPowerUpController;
        }
    }
}
