namespace CalsaLio.Economy.ContextBinding
{
    using Bonuses.Api;
    using Bonuses.Currency;
    using Strange;

    /// <summary>
    /// Loads the economy save first, as the retention bonus skips items already unlocked.
    /// </summary>
    public class InitEconomyCommand : HCommand
    {
        [Inject] private IEconomyModel economyModel;
        [Inject] private IRetentionBonusModel retentionBonusModel;
        [Inject] private ICurrencyBonusModel currencyBonusModel;

        public override void Execute()
        {
            economyModel.Init();
            retentionBonusModel.Init();
            currencyBonusModel.Init();
        }
    }
}
