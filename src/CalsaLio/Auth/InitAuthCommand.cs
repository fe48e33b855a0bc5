/*
 * Init-sequence step that starts sign-in; AuthService signs in anonymously if nobody is.
 */
using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    public class InitAuthCommand : HCommand
    {
        [Inject] private IAuthService auth;

        public override void Execute()
        {
            auth.Init();
        }
    }
}
