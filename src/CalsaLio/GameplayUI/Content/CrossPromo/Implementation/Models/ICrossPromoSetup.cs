/*
 * Declares one call that configures a cross-promo from a CrossPromoConfig.
 */
using CalsaLio.GameplayUI.Content.CrossPromo.API;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models
{
    public interface ICrossPromoSetup
    {
        void Setup(CrossPromoConfig config);
    }
}
