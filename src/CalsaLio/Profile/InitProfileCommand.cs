/*
 * Command that initializes the profile model, filling in default nickname and avatar values.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile
{
    public class InitProfileCommand : HCommand
    {
        [Inject] private IProfileModel profile;

        public override void Execute()
        {
            profile.Init();
        }
    }
}
