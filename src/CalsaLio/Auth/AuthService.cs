using System.Threading.Tasks;
using CalsaLio.Features;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using Firebase.Auth;
using UnityEngine;

namespace CalsaLio.Auth
{
    /// <summary>
    /// Sign-in through Firebase Auth. The signed-in user is Firebase's; the provider of the last
    /// sign-in is kept in prefs, and anybody not signed in is offline.
    /// </summary>
    public class AuthService : IAuthService
    {
        private readonly StringPP provider = new StringPP(AuthProvider.KEY);

        private static FirebaseAuth Auth => FirebaseAuth.DefaultInstance;

        public OnAuthenticateSignal OnAuthenticate { get; } = new OnAuthenticateSignal();
        public string UserID => Auth.CurrentUser?.UserId;
        public bool IsAuthenticated => Auth.CurrentUser != null;
        public string CurrentAuthProvider => IsAuthenticated && provider.Value.IsNotEmpty() ? provider.Value : AuthProvider.OFFLINE;

        /// <summary>
        /// Signs in anonymously unless a user is signed in already.
        /// </summary>
        public void Init()
        {
            if (HFeatures.Auth && !IsAuthenticated)
            {
                SignIn();
            }
        }

        public void SignIn()
        {
            Auth.SignInAnonymouslyAsync().ContinueWith(task => OnSignIn(task, AuthProvider.ANONYMOUS),
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Needs a Facebook token, and no Facebook SDK is part of the game.
        /// </summary>
        public void SignInWithFacebook()
        {
            Debug.LogWarning("[Auth] Facebook sign-in is not available.");
        }

        public void SignOut()
        {
            Auth.SignOut();
            provider.Value = AuthProvider.OFFLINE;
        }

        private void OnSignIn(Task<FirebaseUser> task, string providerName)
        {
            if (task.Status != TaskStatus.RanToCompletion)
            {
                Debug.LogWarning("[Auth] Not signed in.");
                return;
            }
            provider.Value = providerName;
            OnAuthenticate.Dispatch();
        }
    }
}
