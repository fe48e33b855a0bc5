/*
 * A concrete, non-generic category of trail items that the asset menu can create.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Categories
{
    [CreateAssetMenu(menuName = "Dorrania/Store/Categories/Trail Category Config")]
    public class TrailCategoryConfig : StoreCategoryConfig<TrailItemConfig>
    {
    }
}
