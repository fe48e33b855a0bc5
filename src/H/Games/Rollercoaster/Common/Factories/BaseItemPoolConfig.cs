/*
 * Asset setting how many items a pool creates up front in Init.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Factories
{
    [CreateAssetMenu(menuName = "Dorrania/Common/Factories/Base Item Pool Config")]
    public class BaseItemPoolConfig : ScriptableObject
    {
        public int StartPoolSize;
    }
}
