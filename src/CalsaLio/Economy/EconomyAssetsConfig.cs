/*
 * A config asset holding the soft currency icon at normal and high resolution, plus a list that
 * pairs customization item ids with their sprites.
 */
using System;
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy
{
    /// <summary>
    /// Icons of the soft currency and of the customization items.
    /// </summary>
    [CreateAssetMenu(fileName = "EconomyAssetsConfig", menuName = "CalsaLio/Economy/EconomyAssetsConfig")]
    public class EconomyAssetsConfig : AbstractConfig
    {
        [Serializable]
        public class ItemIcon
        {
            public CustomizationID id;
            public Sprite icon;
        }

        public Sprite softCurrencyIcon;
        public Sprite softCurrencyHighResIcon;
        public List<ItemIcon> itemsIcons = new List<ItemIcon>();
    }
}
