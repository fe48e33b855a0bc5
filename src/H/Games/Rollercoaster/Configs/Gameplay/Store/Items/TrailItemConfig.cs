/*
 * A trail store item holding the texture, offset and tiling applied to the shared trail material;
 * tiling defaults to 0.001 by 1.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Items
{
    [CreateAssetMenu(menuName = "Dorrania/Store/Items/Trail Item Config")]
    public class TrailItemConfig : StoreItemConfig
    {
        public Texture Image;
        public Vector2 Offset;
        public Vector2 Tiling = new Vector2(0.001f, 1);
    }
}
