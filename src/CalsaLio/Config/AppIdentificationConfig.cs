using UnityEngine;

namespace CalsaLio.Config
{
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
