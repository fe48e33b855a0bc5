/*
 * Translates the generic gameplay UI show and hide requests into the cross-promo show and hide
 * signals. Show also raises the OnShow event at once. Hide raises nothing, because the mediator
 * hides the button asynchronously.
 */
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals;
using CalsaLio.GameplayUI.Utils;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View
{
    public class CrossPromoButtonVisibility : GameplayUIVisibility
    {
        [Inject] private ShowCrossPromoSignal showCrossPromoSignal;
        [Inject] private HideCrossPromoSignal hideCrossPromoSignal;

        public override void Show()
        {
            showCrossPromoSignal.Dispatch();
            OnShowCompleted();
        }

        public override void Hide()
        {
            hideCrossPromoSignal.Dispatch();
        }
    }
}
