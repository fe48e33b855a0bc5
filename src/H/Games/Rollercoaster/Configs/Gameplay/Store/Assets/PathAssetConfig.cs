/*
 * Applies a chosen path store item by handing it to the scene's PathLookController; PostUpdate
 * keeps the base behaviour of yielding once.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using H.Games.Rollercoaster.Paths;
using System;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Assets
{
    [Serializable]
    public class PathAssetConfig : StoreAssetConfig<PathItemConfig>
    {
        [SerializeField]
        private PathLookController pathLookController;

        public override void UpdateAsset(PathItemConfig config)
        {
            pathLookController.UpdateAsset(config);
        }
    }
}
