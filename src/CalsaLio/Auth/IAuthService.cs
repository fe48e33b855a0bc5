/*
 * Declares Init, plain sign-in, Facebook sign-in and sign-out, plus an authentication signal, the
 * user ID, an authenticated flag and the current provider string.
 */
namespace CalsaLio.Auth
{
    public interface IAuthService
    {
        OnAuthenticateSignal OnAuthenticate { get; }
        string UserID { get; }
        bool IsAuthenticated { get; }
        string CurrentAuthProvider { get; }
        void Init();  
        void SignIn();
        void SignInWithFacebook();
        void SignOut();
    }
}
