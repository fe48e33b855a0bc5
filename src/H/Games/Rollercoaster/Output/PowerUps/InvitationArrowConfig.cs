/*
 * Asset that can be created from the editor's asset menu, holding the list of texts for invitation
 * arrows.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Power Ups/Invitation Arrow")]
    public class InvitationArrowConfig : BaseConfig
    {
        public string[] ArrowTexts;
    }
}
