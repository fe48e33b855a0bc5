using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// The soft currency a rewarded video pays on the result screen.
    /// </summary>
    [CreateAssetMenu(fileName = "CurrencyBonusConfig", menuName = "CalsaLio/Economy/CurrencyBonusConfig")]
    public class CurrencyBonusConfig : AbstractConfig
    {
        public int amount;
    }
}
