/*
 * Declares a currency bonus with a ready flag, a configured amount and an amount to collect. It
 * has Init, RefreshStatus and Collect, plus signals for collection and status.
 */
namespace CalsaLio.Economy.Bonuses.Currency
{
    public interface ICurrencyBonusModel
    {
        CollectCurrencyBonusSignal OnCollect { get; }
        OnCurrencyBonusStatusSignal OnStatusChanged { get; }
        bool IsReady { get; }
        int ConfigAmount { get; }
        int AmountToCollect { get; }
        void Init();
        void RefreshStatus();
        void Collect();
    }
}
