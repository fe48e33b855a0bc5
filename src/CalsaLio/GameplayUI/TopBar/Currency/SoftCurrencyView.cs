/*
 * Text view for the soft-currency balance.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar.Currency
{
    public class SoftCurrencyView : HText
    {
        /// <summary>
        /// The "0" format gives plain digits, so 1234 displays as "1234".
        /// </summary>
        public void SetCurrencyAmount(int amount) => SetText(amount.ToString("0"));

        public void Hide() => gameObject.SetActive(false);
    }
}
