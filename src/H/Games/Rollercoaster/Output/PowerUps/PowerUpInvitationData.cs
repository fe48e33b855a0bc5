/*
 * Invitation settings with a reminder gap in games; negative turns reminders off.
 */
using System;
using H.Games.Rollercoaster.Output.Common;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    [Serializable]
    public class PowerUpInvitationData : InvitationData
    {
        public int RemindAfterGames;
    }
}
