/*
 * Serializable Firebase project settings: database URL, API key and project ID, which
 * FirebaseConfigExtensions copies into AppOptions.
 */
using JetBrains.Annotations;

namespace CalsaLio.Firebase
{
    using System;

    [Serializable]
    public class FirebaseProjectConfig
    {
        [UsedImplicitly]public string databaseURL;
        [UsedImplicitly]public string apiKey;
        [UsedImplicitly]public string projectID;
    }
}
