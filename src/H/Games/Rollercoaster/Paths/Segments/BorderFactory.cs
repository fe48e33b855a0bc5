/*
 * Item factory bound to the game context's BorderPool, the pool that border segments are fetched
 * from and returned to.
 */
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Paths.Segments;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Segments
{
    public class BorderFactory : BaseItemFactory<Segment>
    {
        [SerializeField] private GameContext gameContext;

        protected override IItemPool<Segment> GetItemPool()
        {
            return gameContext.BorderPool;
        }
    }
}
