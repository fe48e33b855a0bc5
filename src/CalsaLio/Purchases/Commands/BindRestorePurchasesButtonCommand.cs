/*
 * Binds the RestorePurchasesButton view to RestorePurchasesButtonMediator, so every such view in a
 * context gets that mediator.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.RestorePurchases;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class BindRestorePurchasesButtonCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<RestorePurchasesButton>().ToMediator<RestorePurchasesButtonMediator>();
        }
    }
}
