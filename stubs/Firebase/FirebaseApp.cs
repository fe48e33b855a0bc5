// Stand-in for Firebase.FirebaseApp and Firebase.AppOptions (Firebase SDK): making the app logs the options' project; nothing connects.
using System;

namespace Firebase
{
    public sealed class AppOptions
    {
        public Uri DatabaseUrl { get; set; }
        public string ApiKey { get; set; }
        public string ProjectId { get; set; }
    }

    public sealed class FirebaseApp
    {
        public static FirebaseApp Create(AppOptions options)
        {
            UnityEngine.Debug.Log("[Firebase] App created for project " + options.ProjectId + ".");
            return new FirebaseApp();
        }
    }
}
