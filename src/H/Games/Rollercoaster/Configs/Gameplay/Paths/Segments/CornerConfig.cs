/*
 * Describes a corner segment by three float ranges; each GetRandom call draws length, height and
 * stiffness independently into a new CornerData. JumpingRampConfig uses it for both of its ramps.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Segments
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Segments/Corner Config")]
    public class CornerConfig : BaseConfig
    {
        public FloatRange Length;
        public FloatRange Height;
        public FloatRange Stiffness;

        public CornerData GetRandom()
        {
            return new CornerData
            {
                Length = Length.GetRandom(),
                Height = Height.GetRandom(),
                Stiffness = Stiffness.GetRandom()
            };
        }
    }
}
