namespace CalsaLio.Analytics.Extensions {
    using CalsaLio.Auth;

    /// <summary>
    /// Converts the current auth provider into the user ID type that analytics reports.
    /// </summary>
    public static class AuthServiceExtensions {
        /// <summary>
        /// Возвращает идентификатор для таких аналитик как appsflyer и прочих. Таких как offline/facebook/online/NULL
        /// </summary>
        public static string GetUserIDType(this IAuthService auth) {
            // Anonymous sign-in is reported as "online". Any provider not listed, including a new
            // one, becomes the literal string "NULL".
            switch (auth.CurrentAuthProvider) {
                case "offline":
                    return "offline";
                case "anonymous":
                    return "online";
                case "facebook":
                    return "facebook";
                default:
                    return "NULL";
            }
        }
    }
}
