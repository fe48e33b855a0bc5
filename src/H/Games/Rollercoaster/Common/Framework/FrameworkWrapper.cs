/*
 * Thin adapter over the external framework API for currency, best score, custom save data and
 * configs. Both config getters return the passed local asset only in the editor, and only when its
 * force-local flag is set. Otherwise they fetch the config of that type from the framework.
 */
using H.Games.Rollercoaster.Configs.Common;
using CalsaLio.API;
using CalsaLio.Config;
using UnityEngine;

namespace H.Games.Rollercoaster.Common.Framework
{
    public class FrameworkWrapper : IFrameworkWrapper
    {
        public int SoftCurrency => HApi.Economy.GetSoftCurrency();
        public int BestScore => HApi.Gameplay.GetBestScore();
        private readonly FrameworkWrapperConfig frameworkConfig;

        public FrameworkWrapper(FrameworkWrapperConfig frameworkConfig)
        {
            this.frameworkConfig = frameworkConfig;
        }

        public void AddSoftCurrency(int amount)
        {
            HApi.Economy.AddSoftCurrency(amount);
        }

        public T Load<T>() where T : new()
        {
            return HApi.Gameplay.GetCustomSave<T>();
        }

        public void Save<T>(T data) where T : new()
        {
            HApi.Gameplay.SetCustomSave(data);
        }

        public T GetConfig<T>(T config) where T : RemoteConfig
        {
            return (Application.isEditor && config.ForceLocal)
                ? config
                : HApi.Utils.GetConfig<T>();
        }

        public T GetFrameworkConfig<T>(T config) where T : AbstractConfig
        {
            // The flag comes from this wrapper's own config rather than from the passed asset, so
            // one switch covers every framework config.
            return (Application.isEditor && frameworkConfig.ForceFrameworkLocal)
                ? config
                : HApi.Utils.GetConfig<T>();
        }
    }
}
