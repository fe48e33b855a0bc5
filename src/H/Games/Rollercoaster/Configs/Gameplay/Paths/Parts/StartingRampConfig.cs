/*
 * Describes the starting ramp as two platforms drawn from LineConfig assets and one slope drawn
 * from a SlopeConfig, each drawn anew on every GetRandom call.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Probability;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Segments;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Paths.Data.Parts;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Parts/Starting Ramp Config")]
    public class StartingRampConfig : PartConfig<StartingRampData>
    {
        [Header("Part Settings")]
        [SerializeField]
        private LineConfig startPlatform;

        [SerializeField]
        private LineConfig endPlatform;

        [SerializeField]
        private SlopeConfig slope;

        public override StartingRampData GetRandom()
        {
            // The result holds only the three segment draws, with no currency, trigger or border
            // data.
            return new StartingRampData
            {
                StartPlatform = startPlatform.GetRandom(),
                EndPlatform = endPlatform.GetRandom(),
                Slope = slope.GetRandom()
            };
        }
    }
}
