/*
 * Command that asks the shared async loader model to show itself, through TryShow.
 */
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class ShowAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;

        public override void Execute()
        {
            asyncLoader.TryShow();
        }
    }
}
