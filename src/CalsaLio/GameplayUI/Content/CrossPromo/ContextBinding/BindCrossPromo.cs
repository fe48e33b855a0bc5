/*
 * Registers the cross-promo parts with the binders. One CrossPromoModel instance is bound by value
 * under both ICrossPromo and ICrossPromoSetup, so whatever Setup loads is what ICrossPromo readers
 * see. Both signals are bound as singletons.
 */
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Signals;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View;
using CalsaLio.GameplayUI.Utils;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.GameplayUI.Content.CrossPromo.ContextBinding
{
    /// <summary>
    /// Binds the cross-promo model (one object behind both interfaces), its signals and button.
    /// </summary>
    public class BindCrossPromo : HBindCommand
    {
        public override void Execute()
        {
            var model = new CrossPromoModel();
            injectionBinder.Bind<ICrossPromo>().ToValue(model);
            injectionBinder.Bind<ICrossPromoSetup>().ToValue(model);
            injectionBinder.Bind<ShowCrossPromoSignal>().ToSingleton();
            injectionBinder.Bind<HideCrossPromoSignal>().ToSingleton();

            // The button gets two mediators, its own and HButtonSoundMediator; the visibility
            // component uses the shared gameplay-UI visibility mediator.
            mediationBinder.BindView<CrossPromoButton>().ToMediator<CrossPromoButtonMediator>().ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<CrossPromoButtonVisibility>().ToMediator<GameplayUIVisibilityMediator>();
        }
    }
}
