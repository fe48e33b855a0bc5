/*
 * Makes a RandomProvider available as a project asset: the Init override fills the inherited item
 * field with a new instance.
 */
using H.Games.Rollercoaster.Common.Wrappers;
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Randoms
{
    [CreateAssetMenu(menuName = "Dorrania/Wrappers/Common/Randoms/Random Provider", fileName = "Random Provider")]
    public class RandomProviderWrapper : ScriptableObjectWrapper<RandomProvider>
    {
        protected override void Init()
        {
            item = new RandomProvider();
        }
    }
}
