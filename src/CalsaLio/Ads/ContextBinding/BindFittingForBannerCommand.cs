using CalsaLio.Ads.Implementation.Mediators;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;

namespace CalsaLio.Ads.ContextBinding
{
    /// <summary>
    /// Fits the context's bottom panels to the banner.
    /// </summary>
    public class BindFittingForBannerCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<VerticalPositionChanger>().ToMediator<FittingPositionForBannerMediator>();
        }
    }
}
