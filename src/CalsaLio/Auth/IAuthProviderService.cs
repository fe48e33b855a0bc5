/*
 * Declares one sign-in call that passes a FirebaseUser on success or calls a parameterless error
 * callback.
 */
using UnityEngine.Events;
using Firebase.Auth;

namespace CalsaLio.Auth
{
    public interface IAuthProviderService
    {
        void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError);
    }
}
