using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Currencies
{
    /// <summary>
    /// Asset holding the currency pool, with an initial size set in the inspector.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Currencies/Currency Pool", fileName = "Currency Pool")]
    public class CurrencyPoolWrapper : ScriptableObjectWrapper<CurrencyPool>
    {
        [SerializeField] private int startPoolSize;

        protected override void Init()
        {
            item = new CurrencyPool(startPoolSize);
        }
    }
}
