/*
 * Declares Init, a settable change callback, and a call that tries to apply remote values to a
 * given AbstractConfig.
 */
using UnityEngine.Events;

namespace CalsaLio.Config
{
    public interface IRemoteConfigService
    {
        UnityAction OnChanged { get; set; }
        void Init();
        void TryApplyRemote(AbstractConfig config);
    }
}
