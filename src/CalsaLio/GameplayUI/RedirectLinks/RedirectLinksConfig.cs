/*
 * A config asset that holds the list of redirect links. Consumers search the list by link type.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    [CreateAssetMenu(fileName = "RedirectLinksConfig", menuName = "CalsaLio/Redirect/RedirectLinksConfig")]
    public class RedirectLinksConfig : AbstractConfig
    {
        [SerializeField] private RedirectLinkData[] links;

        public RedirectLinkData[] Links => links;
    }
}
