/*
 * Shows the player's soft-currency balance and keeps it current. The view is filled once on
 * registration, then updated on each currency event.
 */
using CalsaLio.Strange;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.API;

namespace CalsaLio.GameplayUI.TopBar.Currency
{
    public class SoftCurrencyMediator : HMediator<SoftCurrencyView>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IConfigService configService;

        public override void OnRegister()
        {
            economy.OnSoftCurrency.AddListener(OnSoftCurrency);
            InitializeView();
        }

        private void InitializeView()
        {
            var config = configService.GetConfig<EconomyConfig>();
            // The config flag only deactivates the view. The amount is still written so the text
            // is correct if the view is shown again.
            if (config.shouldHideSoftCurrency) {
                View.Hide();
            }

            View.SetCurrencyAmount(economy.SoftCurrency);
        }

        private void OnSoftCurrency(SoftCurrencyUpdateData data) => View.SetCurrencyAmount(data.amount);

        public override void OnRemove() => economy.OnSoftCurrency.RemoveListener(OnSoftCurrency);
    }
}
