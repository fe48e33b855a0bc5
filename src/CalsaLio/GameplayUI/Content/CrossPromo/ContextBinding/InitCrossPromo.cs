using CalsaLio.Config;
using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Content.CrossPromo.ContextBinding
{
    /// <summary>
    /// Hands the cross-promo config to the model, which loads the first promoted game.
    /// </summary>
    public class InitCrossPromo : HCommand
    {
        [Inject] private ICrossPromoSetup crossPromoSetup;
        [Inject] private IConfigService configService;

        public override void Execute() => crossPromoSetup.Setup(configService.GetConfig<CrossPromoConfig>());
    }
}
