// Stand-in for UnityEngine.SystemInfo (Unity engine): the device id is made once per data folder and kept in DeviceId.txt under Application.persistentDataPath, so it stays the same from launch to launch.
using System;
using System.IO;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "DeviceId.txt");
                if (!File.Exists(path)) File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                return File.ReadAllText(path);
            }
        }
    }
}
