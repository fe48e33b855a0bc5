/*
 * Pairs SoftCurrencyView with SoftCurrencyMediator in the mediation binder, so each such view that
 * registers gets that mediator.
 */
using CalsaLio.GameplayUI.TopBar.Currency;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    /// <summary>
    /// Binds the soft-currency label.
    /// </summary>
    public class BindCurrencyViewsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<SoftCurrencyView>().ToMediator<SoftCurrencyMediator>();
        }
    }
}
