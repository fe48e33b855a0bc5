using H.Games.Rollercoaster.Common.Factories;
using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    /// <summary>
    /// Asset holding the deactivator pool, pre-sized by its pool config at initialisation.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Activators/Deactivator Pool", fileName = "Deactivator Pool")]
    public class DeactivatorPoolWrapper : ScriptableObjectWrapper<DeactivatorPool>
    {
        [SerializeField] private BaseItemPoolConfig config;

        protected override void Init()
        {
            item = new DeactivatorPool(config);
        }
    }
}
