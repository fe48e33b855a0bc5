/*
 * Declares config lookup by type, or by type and ID, limited to AbstractConfig subclasses, with a
 * change signal, a reset, and Init taking an optional ConfigService.
 */
using CalsaLio.Save;

namespace CalsaLio.Config
{
    public interface IConfigService
    {
        OnConfigChangeSignal OnChanged { get; }
        void Init(ConfigService configService = null); 
        T GetConfig<T>() where T : AbstractConfig;
        T GetConfig<T>(string configID) where T : AbstractConfig;
        void ResetConfigs();
    }
}
