/*
 * Enum holding one key, SoftCurrencyValue, whose underlying value is zero.
 */
namespace CalsaLio.Development.API
{
    public enum DevKeys
    {
        SoftCurrencyValue
    }
}
