/*
 * Holds the text and display rules for the challenge invitation panel, which a remotely fetched
 * copy can override.
 */
using CalsaLio.Config;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Challenges {
    [CreateAssetMenu(menuName = "Dorrania/Output/Challenges/Challenge Invitation Panel Config")]
    public class ChallengeInvitationPanelConfig : AbstractConfig {
        public string Title;
        public string Description;
        public string Button;
        public bool ShowExitButton;
        /// <summary>
        /// Both intervals are used as modulo divisors on games played, so they must be non-zero.
        /// </summary>
        public int ShowArrowInterval;
        public int ShowPanelInterval;
        public bool ShowWhenNoChallengeComplted;
    }
}
