using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Currencies
{
    /// <summary>
    /// Asset holding the currency pool, with its pool config (the initial size) set in the inspector.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Currencies/Currency Pool", fileName = "Currency Pool")]
    public class CurrencyPoolWrapper : ScriptableObjectWrapper<CurrencyPool>
    {
        [SerializeField] private BaseItemPoolConfig config;

        protected override void Init()
        {
            item = new CurrencyPool(config);
        }
    }
}
