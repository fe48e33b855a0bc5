/*
 * Decides from games played whether to show an invitation, shows it, and calls OnShown.
 */
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output.Common
{
    public interface IInvitationController
    {
        UnityAction OnShown { get; set; }

        bool CanShow(int gamesPlayed);
        void Show();
    }
}
