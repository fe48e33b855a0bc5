/*
 * Decides whether the VIP invitation may be shown. It adds two checks on the subscription
 * controller before the base class's games-played rule.
 */
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.Output.Common;

namespace H.Games.Rollercoaster.Output.Vip
{
    public class VipInvitationController : BaseInvitationController<InvitationData>
    {
        private readonly IVipSubscriptionController vipSubscriptionController;

        public VipInvitationController(IVipSubscriptionController vipSubscriptionController, InvitationData data) : base(data)
        {
            this.vipSubscriptionController = vipSubscriptionController;
        }

        /// <summary>
        /// The checks run in order: a disabled subscription or an already purchased one blocks the
        /// invitation outright, whatever gamesPlayed is. Only if both checks pass does the base
        /// rule decide.
        /// </summary>
        public override bool CanShow(int gamesPlayed)
        {
            if (!vipSubscriptionController.IsEnabled)
            {
                return false;
            }

            if (vipSubscriptionController.IsPurchased)
            {
                return false;
            }

            return base.CanShow(gamesPlayed);
        }
    }
}
