/*
 * Registers the async loader model as one shared instance across contexts and maps the ad show and
 * ad complete signals to ShowAsyncLoaderCommand and HideAsyncLoaderCommand.
 */
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class BindAsyncLoaderCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IAsyncLoaderModel>().To<AsyncLoaderModel>().ToSingleton().CrossContext();
            
            commandBinder.Bind<OnAdShowSignal>().To<ShowAsyncLoaderCommand>();
            commandBinder.Bind<OnAdCompleteSignal>().To<HideAsyncLoaderCommand>();
        }
    }
}
