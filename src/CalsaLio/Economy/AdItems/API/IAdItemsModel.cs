/*
 * Declares customization items unlocked by ads. It checks whether an item is one, counts watched
 * and still-required ads per item, and unlocks an item or tries the current one. OnChanged passes
 * the affected CustomizationID.
 */
using CalsaLio.API;
using UnityEngine.Events;

namespace CalsaLio.Economy.AdItems.API
{
    public interface IAdItemsModel
    {
        void UnlockItem(CustomizationID customizationID);
        void TryUnlockCurrentItem(bool instant = false);
        bool IsAdItem(CustomizationID customizationID);
        int GetWatchedAdsCount(CustomizationID customizationID);
        int GetAdsToWatchCount(CustomizationID customizationID);
        event UnityAction<CustomizationID> OnChanged;
    }
}
