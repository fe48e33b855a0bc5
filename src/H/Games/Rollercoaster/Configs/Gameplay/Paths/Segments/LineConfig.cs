/*
 * Describes a straight line segment by one length range, drawn anew on each GetRandom call. It
 * implements IPartConfig<LineData>, and StartingRampConfig uses it for both platforms.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Data.Segments;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Segments
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Segments/Line Config")]
    public class LineConfig : BaseConfig, IPartConfig<LineData>
    {
        [SerializeField]
        private FloatRange length;

        public LineData GetRandom()
        {
            return new LineData
            {
                Length = length.GetRandom()
            };
        }
    }
}
