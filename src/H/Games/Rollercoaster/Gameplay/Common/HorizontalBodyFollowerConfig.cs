using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Common
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Common/Horizontal Body Follower", fileName = "Follower")]
    public class HorizontalBodyFollowerConfig : Configs.Common.BaseConfig
    {
        /// <summary>
        /// Scales how far the body follows the target.
        /// </summary>
        public float MoveFactor;

        public float Width;
        public float WidthRatio = 1.5f;
    }
}
