/*
 * Asset holding one Vector3 value, referenced by the follow-trolley config as its spacing.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Trolleys/FollowTrolleySpacingConfig")]
    public class FollowTrolleySpacingConfig : ScriptableObject
    {
        public Vector3 Value;
    }
}
