/*
 * Ties the generic power-up invitation mediator to the passengers invitation controller and
 * power-up controller, both read from the inherited gameContext field. This class only supplies
 * those two lookups.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Output.Common;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class PassengersInvitationMediator : PowerUpInvitationMediator<PassengersPowerUpControllerData>
    {
        protected override IInvitationController GetInvitationController()
        {
            return gameContext.PassengersInvitationController;
        }

        protected override IPowerUpController<PassengersPowerUpControllerData> GetPowerUpController()
        {
            return gameContext.PassengersPowerUpController;
        }
    }
}
