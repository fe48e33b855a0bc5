using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// A game's name taken from its bundle id: the part after the last dot.
    /// </summary>
    public static class GameName
    {
        public static string FromBundleID => BundleIdToGameName(Application.identifier);

        public static string BundleIdToGameName(string bundleId)
        {
            return bundleId.Substring(bundleId.LastIndexOf('.') + 1);
        }
    }
}
