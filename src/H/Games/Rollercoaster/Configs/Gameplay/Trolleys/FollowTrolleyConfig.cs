/*
 * Extends the trolley config with references to a spacing asset and a join-position asset, shown
 * under a Follow header.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Trolleys
{
    [CreateAssetMenu(menuName = "Dorrania/Config/Trolleys/FollowTrolleyConfig")]
    public class FollowTrolleyConfig : TrolleyConfig
    {
        [Header("Follow")]
        public FollowTrolleySpacingConfig Spacing;
        public FollowTrolleyJoinConfig Join;
    }
}
