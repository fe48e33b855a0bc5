/*
 * Game-side access to framework services: soft currency and best score, adding currency, loading
 * and saving data by type, and fetching remote or framework configs. The new() constraint lets
 * Load and Save build a default T.
 */
using CalsaLio.Config;
using H.Games.Rollercoaster.Configs.Common;

namespace H.Games.Rollercoaster.Common.Framework
{
    public interface IFrameworkWrapper
    {
        int SoftCurrency { get; }
        int BestScore { get; }

        void AddSoftCurrency(int amount);
        
        T Load<T>() where T : new();
        
        void Save<T>(T data) where T : new();
        
        T GetConfig<T>(T config) where T : RemoteConfig;
        
        T GetFrameworkConfig<T>(T config) where T : AbstractConfig;
    }
}
