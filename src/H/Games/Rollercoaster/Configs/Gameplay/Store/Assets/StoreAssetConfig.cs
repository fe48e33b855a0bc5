/*
 * Base for objects that apply a chosen store item to the scene; PostUpdate by default yields a
 * single null and then ends.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using System.Collections;

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Assets
{
    public abstract class StoreAssetConfig<T> where T : StoreItemConfig
    {
        public abstract void UpdateAsset(T config);

        public virtual IEnumerator PostUpdate()
        {
            yield return null;
        }
    }
}
