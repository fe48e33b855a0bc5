// Stand-in for UnityEngine.SystemInfo (Unity engine): the device id is made once per run.
using System;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; } = Guid.NewGuid().ToString("N");
    }
}
