using UnityEngine;

namespace CalsaLio.Config
{
    // TODO(F-core): declared by F-analytics because the whole build waited on it; replace or keep.
    /// <summary>
    /// The app's ids in the stores.
    /// </summary>
    [CreateAssetMenu(menuName = "CalsaLio/AppSetup/AppIdentificationConfig", fileName = nameof(AppIdentificationConfig))]
    public class AppIdentificationConfig : AbstractConfig
    {
        [SerializeField] private string iosAppId;

        public string IOSAppId => iosAppId;
    }
}
