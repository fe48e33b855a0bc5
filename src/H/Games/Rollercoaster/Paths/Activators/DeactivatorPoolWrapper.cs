using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    /// <summary>
    /// Asset holding the deactivator pool, pre-sized by startPoolSize at initialisation.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Paths/Activators/Deactivator Pool", fileName = "Deactivator Pool")]
    public class DeactivatorPoolWrapper : ScriptableObjectWrapper<DeactivatorPool>
    {
        [SerializeField] private int startPoolSize;

        protected override void Init()
        {
            item = new DeactivatorPool(startPoolSize);
        }
    }
}
