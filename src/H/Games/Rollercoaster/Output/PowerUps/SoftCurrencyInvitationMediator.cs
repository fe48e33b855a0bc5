/*
 * Binds the generic power-up invitation mediator to soft currency by returning the soft-currency
 * invitation controller and power-up controller from the game context.
 */
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Output.Common;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public class SoftCurrencyInvitationMediator : PowerUpInvitationMediator<SoftCurrencyPowerUpControllerData>
    {
        protected override IInvitationController GetInvitationController()
        {
            return gameContext.SoftCurrencyInvitationController;
        }

        protected override IPowerUpController<SoftCurrencyPowerUpControllerData> GetPowerUpController()
        {
            return gameContext.SoftCurrencyPowerUpController;
        }
    }
}
