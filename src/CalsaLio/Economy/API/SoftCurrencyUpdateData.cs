/*
 * Carries a soft currency amount together with the delta of one change.
 */
namespace CalsaLio.Economy.API
{
    public struct SoftCurrencyUpdateData
    {
        public int amount;
        public int delta;
    }
}
