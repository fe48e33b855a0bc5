/*
 * Declares the economy: a settable soft currency balance with its icons and change signal, and
 * customization items that can be unlocked, locked, activated, refunded, queried and pictured.
 * Separate signals report unlocks, activations and failed unlocks. HasCustomizationItems and
 * CanBuyAnyItem each answer for the whole catalog, while GetActiveCustomizationItemID works per
 * category string.
 */
using UnityEngine;
using CalsaLio.Economy.Customization;
using CalsaLio.Purchases.API;
using CalsaLio.API;
using CalsaLio.Economy.Currency;

namespace CalsaLio.Economy
{
    public interface IEconomyModel
    {
        OnSoftCurrencySignal OnSoftCurrency { get; }
        OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; }
        OnCustomizationActivatedSignal OnCustomizationActivated { get; }
        OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; }
        int SoftCurrency { get; set; }
        Sprite SoftCurrencyIcon { get; }
        Sprite SoftCurrencyHighResIcon { get; }
        void Init();
        void UnlockFreeItems();
        bool HasCustomizationItems();
        bool TrySetActiveCustomizationItem(CustomizationID id);
        string GetActiveCustomizationItemID(string category);
        void UnlockCustomizationItem(CustomizationID id);
        void LockCustomizationItem(CustomizationID id);
        /// <summary>
        /// Takes purchase product info rather than a CustomizationID, so a refund starts from the
        /// store side.
        /// </summary>
        void TryRefundItem(IProductInfo productInfo);
        bool IsCustomizationItemUnlocked(CustomizationID id);
        bool CanBuyAnyItem();
        CustomizationItemData GetCustomizationItem(CustomizationID id);
        Sprite GetCustomizationIcon(CustomizationID id);
    }
}
