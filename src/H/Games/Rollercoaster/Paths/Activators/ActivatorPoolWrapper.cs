using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    /// <summary>
    /// Asset holding the activator pool, pre-sized by its pool config.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Activators/Activator Pool", fileName = "Activator Pool")]
    public class ActivatorPoolWrapper : ScriptableObjectWrapper<ActivatorPool>
    {
        [SerializeField] private BaseItemPoolConfig config;

        protected override void Init()
        {
            item = new ActivatorPool(config);
        }
    }
}
