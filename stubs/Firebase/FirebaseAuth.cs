// Stand-in for Firebase.Auth (Firebase SDK): nobody is signed in and a sign-in attempt fails, so the game stays offline.
using System;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    public class FirebaseUser
    {
        public string UserId { get; }
    }

    public sealed class FirebaseAuth
    {
        public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

        public FirebaseUser CurrentUser => null;

        public Task<FirebaseUser> SignInAnonymouslyAsync()
        {
            UnityEngine.Debug.Log("[Firebase] Sign-in is not available: not signed in.");
            return Task.FromException<FirebaseUser>(new InvalidOperationException("Not signed in."));
        }

        public void SignOut()
        {
        }
    }
}
