/*
 * On execution, binds the close-application button view to CloseApplicationButtonMediator and
 * HButtonSoundMediator.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Quit
{
    public class BindQuitWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CloseApplicationButton>()
                .ToMediator<CloseApplicationButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
