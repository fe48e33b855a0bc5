/*
 * Remote-configurable asset holding show thresholds for the VIP subscription invitation, the
 * challenges invitation and one invitation per power-up: acceleration, average score, soft
 * currency and passengers.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Output.Challenges;
using H.Games.Rollercoaster.Output.PowerUps;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Common
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Common/Pop Ups")]
    public class PopUpsConfig : RemoteConfig
    {
        public InvitationData VipSubscription;

        public ChallengeInvitationData Challenges;

        public PowerUpInvitationData Acceleration;

        public PowerUpInvitationData AverageScore;

        public PowerUpInvitationData SoftCurrency;

        public PowerUpInvitationData Passengers;
    }
}
