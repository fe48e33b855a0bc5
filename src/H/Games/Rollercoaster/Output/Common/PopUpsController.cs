/*
 * Picks at most one invitation per call. It walks the controllers in array order, so earlier
 * entries take priority, and shows the first whose CanShow accepts the current GamesPlayed.
 */
using H.Games.Rollercoaster.Core;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output.Common
{
    public class PopUpsController
    {
        public UnityAction<IInvitationController> OnInvitationShown;

        private readonly GameStateController gameStateController;

        private readonly IInvitationController[] invitationControllers;

        public PopUpsController(GameStateController gameStateController, IInvitationController[] invitationControllers)
        {
            this.gameStateController = gameStateController;
            this.invitationControllers = invitationControllers;
        }
        
        public void ShowNextPopUp()
        {
            foreach (IInvitationController invitationController in invitationControllers)
            {
                if (invitationController.CanShow(gameStateController.GamesPlayed))
                {
                    invitationController.Show();
                    // Listeners hear about the invitation only after Show has run, and the return
                    // stops later controllers from showing in the same call.
                    OnInvitationShown?.Invoke(invitationController);
                    return;
                }
            }
        }
    }
}
