/*
 * A concrete, non-generic category of skin items that the asset menu can create.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Categories
{
    [CreateAssetMenu(menuName = "Dorrania/Store/Categories/Skin Category Config")]
    public class SkinCategoryConfig : StoreCategoryConfig<SkinItemConfig>
    {
    }
}
