/*
 * Applies a chosen skin store item to every listed trolley. For each trolley it removes the skin
 * object it spawned earlier, instantiates the new prefab under the trolley view and sets the
 * player view config, then gives a number and scene references to skin components found under the
 * trolley controller. It also copies trolley spacings from the item into the continue controller,
 * and PostUpdate then waits on that controller's preparation. Both UpdateAsset and PostUpdate do
 * nothing while player health is zero or below.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Store.Items;
using H.Games.Rollercoaster.Configs.Gameplay.Trolleys;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Player.Skins;
using H.Games.Rollercoaster.Gameplay.Store;
using CalsaLio.API;
using System;
using System.Collections;
using UnityEngine;

#pragma warning disable 0649

namespace H.Games.Rollercoaster.Configs.Gameplay.Store.Assets
{
    [Serializable]
    public class SkinAssetConfig : StoreAssetConfig<SkinItemConfig>
    {
        [SerializeField]
        private TrolleyDependencySet[] trolleys;

        [SerializeField]
        private ContinueController continueController;

        [SerializeField]
        private Rigidbody2D playerBody;

        [SerializeField]
        private GameContext gameContext;

        /// <summary>
        /// Instances spawned by this class, one slot per trolley; each slot is how the next update
        /// finds and removes the previous skin.
        /// </summary>
        private GameObject[] skins;

        public override void UpdateAsset(SkinItemConfig config)
        {
            if (gameContext.PlayerHealthController.Health <= 0)
            {
                return;
            }

            // Allocated on the first applied update and kept afterwards, so its length stays at
            // trolleys.Length as it was at that call.
            if (skins == null)
            {
                skins = new GameObject[trolleys.Length];
            }

            UpdateSkin(config);
            UpdateContinueController(config);
        }

        private void UpdateSkin(SkinItemConfig config)
        {
            var customConfig = HApi.Utils.GetConfig<GameCustomConfig>();

            for (int i = 0; i < skins.Length; i++)
            {
                var skin = skins[i];
                // Slots are null on the first pass. Object.Destroy only takes effect later in the
                // frame, so deactivating first hides the old skin at once and keeps any of its
                // components out of the GetComponentsInChildren searches below, which skip
                // inactive objects by default.
                if (skin != null)
                {
                    skin.SetActive(false);
                    UnityEngine.Object.Destroy(skin);
                }

                var trolley = trolleys[i];
                // Clamping reuses the item's last trolley config when there are more trolleys:
                // with three trolleys and two configs the indices are 0, 1, 1. The item must list
                // at least one trolley, since an empty array gives index -1.
                var trolleyConfig = config.Trolleys[Mathf.Min(i, config.Trolleys.Length - 1)];
                var skinPrefab = customConfig.EnableNewSkins ? trolleyConfig.Skin : trolleyConfig.OldSkin;
                // The new skin becomes a child of the trolley view, so the prefab's position is
                // taken relative to that parent.
                skins[i] = UnityEngine.Object.Instantiate(skinPrefab, trolley.TrolleyView.transform);
                trolley.PlayerViewController.Config = trolleyConfig.PlayerViewConfig;

                // Numbering and injection run after the new skin exists, so its components are
                // among those found.
                AssignNumber(trolley, i);
                InjectDependencies(trolley);
            }
        }

        private void AssignNumber(TrolleyDependencySet trolley, int number)
        {
            var dependentSkins = trolley.TrolleyController.GetComponentsInChildren<INumberDependent>();
            foreach (var dependentSkin in dependentSkins)
            {
                dependentSkin.Number = number;
            }
        }

        private void InjectDependencies(TrolleyDependencySet trolley)
        {
            var playerBodyDependentSkins = trolley.TrolleyController.GetComponentsInChildren<IPlayerBodyDependent>();
            foreach (var playerBodyDependentSkin in playerBodyDependentSkins)
            {
                playerBodyDependentSkin.PlayerBody = playerBody;
            }

            var trolleyControllerDependentSkins = trolley.TrolleyController.GetComponentsInChildren<ITrolleyControllerDependent>();
            foreach (var trolleyControllerDependentSkin in trolleyControllerDependentSkins)
            {
                trolleyControllerDependentSkin.TrolleyController = trolley.TrolleyController;
            }

            var groundControllerDependentSkins = trolley.TrolleyController.GetComponentsInChildren<IGroundControllerDependent>();
            foreach (var groundControllerDependentSkin in groundControllerDependentSkins)
            {
                groundControllerDependentSkin.PlayerGroundController = gameContext.PlayerGroundController;
            }

            var healthControllerDependentSkins = trolley.TrolleyController.GetComponentsInChildren<IPlayerHealthDependent>();
            foreach (var healthControllerDependentSkin in healthControllerDependentSkins)
            {
                healthControllerDependentSkin.PlayerHealthController = gameContext.PlayerHealthController;
            }

            var inputControllerDependentSkins = trolley.TrolleyController.GetComponentsInChildren<IInputControllerDependent>();
            foreach (var inputControllerDependentSkin in inputControllerDependentSkins)
            {
                inputControllerDependentSkin.InputController = gameContext.InputController;
            }
        }

        private void UpdateContinueController(SkinItemConfig config)
        {
            int count = continueController.FollowTrolleySpacings.Length;
            for (int i = 0; i < count; i++)
            {
                // Follow spacing i takes the item's trolley config i + 1, skipping the first
                // config: with three configs and three spacings the indices are 1, 2, 2; with a
                // single config every spacing uses index 0.
                int configIndex = Mathf.Min(i + 1, config.Trolleys.Length - 1);
                var trolleyConfig = config.Trolleys[configIndex];
                continueController.FollowTrolleySpacings[i] = trolleyConfig.Spacing;
            }
        }

        public override IEnumerator PostUpdate()
        {
            if (gameContext.PlayerHealthController.Health <= 0)
            {
                yield break;
            }

            // Yields whatever continueController.Prepare() returns, so the caller's coroutine
            // waits on it.
            yield return continueController.Prepare();
        }
    }
}
