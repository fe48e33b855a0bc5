/*
 * Config base whose ForceLocal flag makes FrameworkWrapper.GetConfig return this local asset, but
 * only in the editor.
 */
using CalsaLio.Config;
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Common
{
    public abstract class RemoteConfig : AbstractConfig
    {
        [Header("Debugging")]
        public bool ForceLocal = false;
    }
}
