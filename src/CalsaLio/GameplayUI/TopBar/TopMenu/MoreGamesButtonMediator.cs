/*
 * Resolves the more-games link once at registration from the redirect links config, using the
 * current platform's URL. Clicks open that URL.
 */
using System.Linq;
using CalsaLio.Config;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
    public class MoreGamesButtonMediator : HButtonMediator<HButton>
    {
        [Inject] private IConfigService configService;

        /// <summary>
        /// Stays null unless registration found a non-empty URL for the link type, and clicks do
        /// nothing while it is null.
        /// </summary>
        private string link;

        public override void OnRegister()
        {
            base.OnRegister();

            var linkData = configService.GetConfig<RedirectLinksConfig>().Links
                .FirstOrDefault(x => x.Type == RedirectLinkType.MoreFenroVioGames);

            if (linkData.Url.IsNotEmpty())
                link = linkData.Url;
        }

        protected override void OnClick()
        {
            if (link != null)
                Application.OpenURL(link);
        }
    }
}
