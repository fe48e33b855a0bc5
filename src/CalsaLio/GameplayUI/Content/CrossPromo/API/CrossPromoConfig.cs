using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Content.CrossPromo.API
{
    /// <summary>
    /// Whether cross-promo is on, and the promoted games in turn.
    /// </summary>
    public class CrossPromoConfig : AbstractConfig
    {
        [SerializeField] private bool isEnabled;
        [SerializeField] private CrossPromoGame[] games;

        public bool IsEnabled => isEnabled;
        public CrossPromoGame[] Games => games;
    }
}
