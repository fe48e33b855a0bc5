/*
 * Describes a slope segment by length, height and stiffness ranges, each drawn independently into
 * a new SlopeData on every GetRandom call. HillConfig draws one per entry in its slope array and
 * StartingRampConfig draws one for its single slope.
 */
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Maths;
using H.Games.Rollercoaster.Paths.Data.Parts;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Segments
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Segments/Slope Config")]
    public class SlopeConfig : BaseConfig
    {
        [Header("Part Settings")]
        [SerializeField]
        private FloatRange length;

        [SerializeField]
        private FloatRange height;

        [SerializeField]
        private FloatRange stiffness;

        public SlopeData GetRandom()
        {
            return new SlopeData
            {
                Length = length.GetRandom(),
                Height = height.GetRandom(),
                Stiffness = stiffness.GetRandom()
            };
        }
    }
}
