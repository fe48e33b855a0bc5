/*
 * A concrete, non-generic category of level items that the asset menu can create.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Categories
{
    [CreateAssetMenu(menuName = "Dorrania/Store/Categories/Level Category Config")]
    public class LevelCategoryConfig : StoreCategoryConfig<LevelItemConfig>
    {
    }
}
