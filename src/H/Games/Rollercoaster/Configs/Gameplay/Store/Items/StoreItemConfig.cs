/*
 * Base for store items; Id is the key that categories search by.
 */
using H.Games.Rollercoaster.Configs.Common;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Items
{
    public class StoreItemConfig : BaseConfig
    {
        public string Id;
    }
}
