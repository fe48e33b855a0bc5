/*
 * Shows the challenge invitation through the animator-based invitation mediator, using the
 * context's challenge invitation controller, and puts a randomly chosen configured text on the
 * arrow before the views appear.
 */
using H.Games.Rollercoaster.Output.Common;
using H.Games.Rollercoaster.Output.PowerUps;
using UnityEngine;
using UnityEngine.Serialization;

namespace H.Games.Rollercoaster.Output.Challenges {
    public class ChallengeInvitationMediator : AnimatorInvitationMediator {
        [SerializeField] private InvitationArrowConfig arrowConfig;
        [SerializeField] private InvitationArrow arrow;

        protected override IInvitationController GetInvitationController() {
            return gameContext.ChallengeInvitationController;
        }

        protected override void ShowViews() {
            // Integer Random.Range excludes its upper bound, so the index runs from 0 to Length -
            // 1.
            arrow.SetLabel(arrowConfig.ArrowTexts[Random.Range(0, arrowConfig.ArrowTexts.Length)]);
            base.ShowViews();
        }
    }
}
