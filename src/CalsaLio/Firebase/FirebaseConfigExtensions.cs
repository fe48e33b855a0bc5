/*
 * Builds Firebase AppOptions from FirebaseConfig, always using the production project. The
 * database URL string is parsed into a Uri, so a null or malformed value throws from the Uri
 * constructor.
 */
namespace CalsaLio.Firebase
{
    using System;
    using global::Firebase;

    public static class FirebaseConfigExtensions
    {
        public static AppOptions GetFirebaseAppOptions(this FirebaseConfig config)
        {
            return config.production.GetFirebaseAppOptions();
        }

        private static AppOptions GetFirebaseAppOptions(this FirebaseProjectConfig projectConfig)
        {
            return new AppOptions
            {
                DatabaseUrl = new Uri(projectConfig.databaseURL),
                ApiKey = projectConfig.apiKey,
                ProjectId = projectConfig.projectID,
            };
        }
    }  
}
