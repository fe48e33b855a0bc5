/*
 * Keeps segments' ColorSwitchers and active state in step with the pool hooks. Created items get
 * the game context and are parked inactive. Fetched items are recoloured, activated and made
 * visible. Returned items are hidden, with the collider re-enabled and local z reset.
 */
using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Output.Colors;
using UnityEngine;
using GameContext = H.Games.Rollercoaster.Context.GameContext;
using SegmentFactory = H.Games.Rollercoaster.Paths.Segments.SegmentFactory;

namespace H.Games.Rollercoaster.Paths.Segments
{
    public class SegmentPool : BaseItemPool<Segment>
    {
        private readonly GameContext gameContext;
        public SegmentPool(GameContext gameContext, BaseItemPoolConfig config) : base(config)
        {
            this.gameContext = gameContext;
        }
        
        protected override void Init(Segment item)
        {
            base.Init(item);

            // The true argument includes switchers on inactive children, such as decorators hidden
            // by Segment.Init.
            foreach (var colorSwitcher in item.GetComponentsInChildren<ColorSwitcher>(true))
            {
                colorSwitcher.GameContext = gameContext;
                colorSwitcher.InitColors();
            }
            
            item.gameObject.SetActive(false);
        }
        
        protected override void SetUp(Segment item)
        {
            base.SetUp(item);
            
            foreach (var colorSwitcher in item.GetComponentsInChildren<ColorSwitcher>(true))
            {
                colorSwitcher.InitColors();
            }
            
            item.gameObject.SetActive(true);
            // Undoes any SetVisible(false) from the item's last use.
            item.SetVisible(true);
        }
        
        protected override void CleanUp(Segment item)
        {
            item.gameObject.SetActive(false);
            CleanUpCollider(item);
            CleanUpLocalPosition(item);
        }
        
        private void CleanUpLocalPosition(Segment item)
        {
            var localPosition = item.transform.localPosition;
            localPosition.z = 0;
            item.transform.localPosition = localPosition;
        }

        private void CleanUpCollider(Segment item)
        {
            // A collider disabled during play is turned back on, so a reused segment collides
            // again.
            item.GetComponent<Collider2D>().enabled = true;
        }
    }
}
