/*
 * Binds CrossPromoAnalyticsMediator to CrossPromoButton views with TryBind, the same pattern the
 * other analytics binding commands use.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Extensions;

namespace CalsaLio.Analytics.Commands
{
    public class BindCrossPromoAnalytics : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.TryBind<CrossPromoButton>().ToMediator<CrossPromoAnalyticsMediator>();
        }
    }
}
