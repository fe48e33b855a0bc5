/*
 * A concrete, non-generic category of path items that the asset menu can create.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Categories
{
    [CreateAssetMenu(menuName = "Dorrania/Store/Categories/Path Category Config")]
    public class PathCategoryConfig : StoreCategoryConfig<PathItemConfig>
    {
    }
}
