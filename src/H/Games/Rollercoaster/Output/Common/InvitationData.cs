/*
 * Thresholds read by BaseInvitationController.CanShow: the game count at which to first show, then
 * the repeat interval.
 */
using System;

namespace H.Games.Rollercoaster.Output.Common
{
    [Serializable]
    public class InvitationData
    {
        public int ShowAfterGames;

        public int ShowInterval;
    }
}
