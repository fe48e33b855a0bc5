/*
 * Item factory bound to the game context's regular SegmentPool; BorderFactory is its border
 * counterpart.
 */
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Context;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments
{
    public class SegmentFactory : BaseItemFactory<Segment>
    {
        [SerializeField] private GameContext gameContext;

        protected override IItemPool<Segment> GetItemPool()
        {
            return gameContext.SegmentPool;
        }
    }
}
