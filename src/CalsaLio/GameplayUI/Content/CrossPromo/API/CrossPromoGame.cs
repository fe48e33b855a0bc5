using System;
using UnityEngine;

namespace CalsaLio.GameplayUI.Content.CrossPromo.API
{
    /// <summary>
    /// One promoted game: its icon, bundle id and store page.
    /// </summary>
    [Serializable]
    public class CrossPromoGame
    {
        [SerializeField] private Sprite iconSprite;
        [SerializeField] private string bundleId;
        [SerializeField] private string promotedUrl;

        public Sprite IconSprite => iconSprite;
        public string BundleId => bundleId;
        public string PromotedUrl => promotedUrl;
    }
}
