/*
 * Tuning asset for HorizontalFollower: Width times WidthRatio sets the snap half-span, OffsetX
 * shifts the target's x, and UpdateInterval is the number of seconds between checks.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Common
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Common/Horizontal Follower", fileName = "Horizontal Follower")]
    public class HorizontalFollowerConfig : ScriptableObject
    {
        public float Width;
        public float OffsetX;
        public float WidthRatio = 1.5f;
        public float UpdateInterval = 0.25f;
    }
}
