/*
 * Each click on the resume button dispatches the game-resume signal.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content
{
    public class ResumeButtonMediator : HButtonMediator<ResumeButton>
    {
        [Inject] private GameResumeSignal gameResume;

        protected override void OnClick()
        {
            gameResume.Dispatch();
        }
    }
}
