/*
 * Asset holding one Vector3 position, referenced by the follow-trolley config as its join setting.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Trolleys/FollowTrolleyJoinConfig")]
    public class FollowTrolleyJoinConfig : ScriptableObject
    {
        public Vector3 Position;
    }
}
