/*
 * Builds randomized data for a fast-start path part. The data holds a main jumping ramp, an end
 * line, a set of slopes and two fixed score-activator offsets.
 */
using H.Games.Rollercoaster.Common;
using H.Games.Rollercoaster.Paths.Data.Parts;
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Parts/Fast Start Config")]
    public class FastStartConfig : PartConfig<FastStartData>
    {
        [Header("Part Settings")]
        [SerializeField]
        private JumpingRampConfig mainRamp;
        [SerializeField]
        private LineConfig endLine;
        [SerializeField]
        private SlopeConfig[] slopes;
        [SerializeField]
        private Vector2 avgScoreActivatorOffset;
        [SerializeField]
        private Vector2 avgScoreDeactivatorOffset;

        public override FastStartData GetRandom()
        {
            // Each call rolls every slope config afresh and keeps the configured order. An empty
            // slopes array yields an empty result array.
            var fakeSlopes = new SlopeData[slopes.Length];
            for (int i = 0; i < slopes.Length; i++)
            {
                fakeSlopes[i] = slopes[i].GetRandom();
            }

            // The ramp and line are randomized on each call, while the offsets are copied
            // unchanged.
            return new FastStartData()
            {
                MainRamp = mainRamp.GetRandom(),
                EndLine = endLine.GetRandom(),
                FakeSlopes = fakeSlopes,
                AvgScoreActivatorOffset = avgScoreActivatorOffset,
                AvgScoreDeactivatorOffset = avgScoreDeactivatorOffset,
            };
        }
    }
}
