/*
 * Applies store customization choices to the game. Start initializes the skin, trail, path and
 * level entry configs. While enabled, the component listens for customization activations from
 * HApi.Economy. Each activation is routed by category name to the matching entry. That entry
 * updates its asset from the item id and runs its post-update coroutine on this component. Unknown
 * categories only log a warning.
 */
using System;
using H.Games.Rollercoaster.Configs.Gameplay.Store.Entries;
using CalsaLio.API;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Store
{
    public class GameStoreController : MonoBehaviour
    {
        [SerializeField] SkinEntryConfig skin;
        [SerializeField] PathEntryConfig path;
        [SerializeField] LevelEntryConfig level;
        [SerializeField] TrailEntryConfig trail;

        void Start()
        {
            skin.Init();
            trail.Init();
            path.Init();
            level.Init();
        }

        void OnEnable()
        {
            HApi.Economy.OnCustomizationItemActivated += ProcessItemActivated;
        }


        void OnDisable()
        {
            HApi.Economy.OnCustomizationItemActivated -= ProcessItemActivated;
        }

        void ProcessItemActivated(CustomizationID selected)
        {
            // Categories are tested in the order trail, skin, path, level, and the first match
            // wins.
            if (trail.CategoryName.Equals(selected.categoryID))
            {
                trail.UpdateAsset(selected.itemID);
                StartCoroutine(trail.PostUpdate());
            }
            else if(skin.CategoryName.Equals(selected.categoryID))
            {
                skin.UpdateAsset(selected.itemID);
                StartCoroutine(skin.PostUpdate());
                // StartCoroutine runs the skin coroutine only up to its first yield, so this Init
                // does not wait for the whole post-update to finish.
                trail.Init();
            }else if (path.CategoryName.Equals(selected.categoryID))
            {
                path.UpdateAsset(selected.itemID);
                StartCoroutine(path.PostUpdate());
            }
            else if (level.CategoryName.Equals(selected.categoryID))
            {
                level.UpdateAsset(selected.itemID);
                StartCoroutine(level.PostUpdate());
            }
            else
            {
                Debug.LogWarning("Invalid category: " + selected.categoryID);
            }
        }
    }
}
