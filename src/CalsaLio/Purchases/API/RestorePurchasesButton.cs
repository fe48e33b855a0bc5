/*
 * Button type for restoring purchases; it declares no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.API
{
    public class RestorePurchasesButton : HButton
    {
    }

}
