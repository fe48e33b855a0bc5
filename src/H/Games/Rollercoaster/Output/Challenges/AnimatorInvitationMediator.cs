/*
 * Shows and hides invitation views through AnimatorView, filling in the view hooks of
 * BaseInvitationMediator. Choosing the invitation controller is left to subclasses. Each call
 * reaches every entry of invitationViews, in array order.
 */
using H.Games.Rollercoaster.Common.View;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges
{
    public abstract class AnimatorInvitationMediator : BaseInvitationMediator
    {
        [SerializeField]
        protected AnimatorView[] invitationViews;
        
        protected override void ShowViews()
        {
            foreach (AnimatorView invitationView in invitationViews)
            {
                invitationView.Show();
            }
        }

        protected override void HideViews()
        {
            foreach (AnimatorView invitationView in invitationViews)
            {
                invitationView.Hide();
            }
        }

        /// <summary>
        /// Turns the views' GameObjects off directly and bypasses AnimatorView.Hide; only
        /// subclasses can call it.
        /// </summary>
        protected void HideViewsImmediately()
        {
            foreach (AnimatorView invitationView in invitationViews)
            {
                invitationView.gameObject.SetActive(false);
            }
        }
    }
}
