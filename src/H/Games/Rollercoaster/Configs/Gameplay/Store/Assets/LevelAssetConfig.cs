/*
 * Applies a chosen level store item by handing it to the scene's LevelController; PostUpdate keeps
 * the base behaviour of yielding once.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using H.Games.Rollercoaster.Gameplay.Level;
using System;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Assets
{
    [Serializable]
    public class LevelAssetConfig : StoreAssetConfig<LevelItemConfig>
    {
        [SerializeField]
        private LevelController levelController;

        public override void UpdateAsset(LevelItemConfig config)
        {
            levelController.UpdateAsset(config);
        }
    }
}
