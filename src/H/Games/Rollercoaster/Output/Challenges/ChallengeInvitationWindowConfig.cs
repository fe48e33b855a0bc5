/*
 * Asset holding the texts and exit-button visibility that the challenge invitation window reads on
 * every Show.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges {
    [CreateAssetMenu(menuName = "Dorrania/Output/Challenges/Challenge Invitation Window")]
    public class ChallengeInvitationWindowConfig : BaseConfig {
        public string Title;
        public string Description;
        public string Button;
        public bool ShowExitButton;
    }
}
