/*
 * Asset holding the editor-only switch that makes GetFrameworkConfig return the local asset
 * instead of fetching one.
 */
using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Framework
{
    [CreateAssetMenu(menuName = "Dorrania/Common/Framework/Framework Wrapper")]
    public class FrameworkWrapperConfig : BaseConfig
    {
        public bool ForceFrameworkLocal;
    }
}
