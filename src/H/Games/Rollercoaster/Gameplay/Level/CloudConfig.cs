/*
 * Shared settings for Cloud: a drift direction whose length also scales the speed, and the range
 * each cloud's speed is drawn from.
 */
using H.Games.Rollercoaster.Maths;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Level
{
    [CreateAssetMenu(menuName = "Dorrania/Gameplay/Level/Cloud", fileName = "Cloud")]
    public class CloudConfig : ScriptableObject
    {
        public Vector2 Direction;
        public FloatRange SpeedRange;
    }
}
