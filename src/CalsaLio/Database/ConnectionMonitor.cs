using UnityEngine;

namespace CalsaLio.Database
{
    /// <summary>
    /// Whether the device has a network connection.
    /// </summary>
    public static class ConnectionMonitor
    {
        public static bool IsConnected => Application.internetReachability != NetworkReachability.NotReachable;
    }
}
