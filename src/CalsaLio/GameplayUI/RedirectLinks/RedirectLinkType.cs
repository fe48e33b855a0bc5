/*
 * Redirect link targets, with Undefined as the zero default.
 */
namespace CalsaLio.GameplayUI.RedirectLinks
{
    public enum RedirectLinkType
    {
        Undefined, 
        FacebookFenroVioGames, 
        MoreFenroVioGames
    }
}
