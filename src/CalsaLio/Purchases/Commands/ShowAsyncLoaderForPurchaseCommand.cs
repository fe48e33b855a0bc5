/*
 * Shows the async loader when a purchase or iOS restoration starts, passing DURATION (15) to
 * TryShow.
 */
using CalsaLio.AsyncLoader;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class ShowAsyncLoaderForPurchaseCommand : HCommand
    {
        private const float DURATION = 15f;

        [Inject] private IAsyncLoaderModel asyncLoader;
        
        public override void Execute()
        {
            asyncLoader.TryShow(DURATION);
        }
    }
}
