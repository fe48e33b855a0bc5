/*
 * Connects the animator-driven invitation UI to the VIP invitation controller held in the
 * GameContext. The base mediator uses that controller to drive the invitation.
 */
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.Output;
using H.Games.Rollercoaster.Output.Challenges;
using H.Games.Rollercoaster.Output.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Vip
{
    public class VipInvitationMediator : AnimatorInvitationMediator
    {
        protected override IInvitationController GetInvitationController()
        {
            return gameContext.VipInvitationController;
        }
    }
}
