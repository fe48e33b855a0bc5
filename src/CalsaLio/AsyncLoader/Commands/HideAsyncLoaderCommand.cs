/*
 * Hides the async loader through the injected model's TryHide; it keeps no state.
 */
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class HideAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;

        public override void Execute()
        {
            asyncLoader.TryHide();
        }
    }
}
