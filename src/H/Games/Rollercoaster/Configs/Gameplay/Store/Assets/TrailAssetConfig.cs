/*
 * Applies a chosen trail store item: its image, tiling and offset go onto one shared trail
 * material, so every renderer using that material changes at once. Then each listed trolley's
 * trail controller gets color configs, or none when the item's id equals dummyId.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;
using H.Games.Rollercoaster.Gameplay.Player.Skins;
using System;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Assets
{
    [Serializable]
    public class TrailAssetConfig : StoreAssetConfig<TrailItemConfig>
    {
        [SerializeField]
        private Material trail;

        [SerializeField]
        private string dummyId;

        [SerializeField]
        private GameObject[] trolleys;

        [SerializeField]
        private TrailColorConfig defaultTrailColor;

        [SerializeField]
        private TrolleyTrailColorConfig trolleyTrailColors;

        public override void UpdateAsset(TrailItemConfig config)
        {
            trail.mainTexture = config.Image;
            trail.mainTextureScale = config.Tiling;
            trail.mainTextureOffset = config.Offset;

            UpdateTrailRanderers(config);
        }

        private void UpdateTrailRanderers(TrailItemConfig config)
        {
            foreach (var trolley in trolleys)
            {
                UpdateTrailRenderer(trolley, config);
            }
        }

        private void UpdateTrailRenderer(GameObject trolley, TrailItemConfig config)
        {
            // Searches the trolley and its active children for the first TrolleyTrailController; a
            // trolley without one is left unchanged.
            var trailController = trolley.GetComponentInChildren<TrolleyTrailController>();
            if (trailController != null)
            {
                // For the dummy item both color configs are cleared to null; any other item gets
                // the default start and end colors and the destroyed and max-speed color pairs.
                if (config.Id == dummyId)
                {
                    trailController.DefaultFlagColor = null;
                    trailController.FlagColorConfig = null;
                }
                else
                {
                    trailController.DefaultFlagColor = defaultTrailColor;
                    trailController.FlagColorConfig = trolleyTrailColors;
                }
            }
        }
    }
}
