using H.Games.Rollercoaster.Common.Factories;
using GameContext = H.Games.Rollercoaster.Context.GameContext;
using SegmentFactory = H.Games.Rollercoaster.Paths.Segments.SegmentFactory;

namespace H.Games.Rollercoaster.Paths.Segments
{
    /// <summary>
    /// One type serves both the regular and the border segment pools.
    /// </summary>
    public class SegmentPool : ItemPool<Segment>
    {
    }
}
