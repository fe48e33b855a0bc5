/*
 * Describes one serialized redirect link: its type, an optional background colour, an icon and one
 * URL per mobile platform. The URL is chosen at read time from the current platform.
 */
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    [System.Serializable]
    public struct RedirectLinkData
    {
        [SerializeField] private RedirectLinkType type;
        [SerializeField] private NullableColor customBackgroundColor;

        [SerializeField] private string androidUrl;
        [SerializeField] private string iOSUrl;

        [SerializeField] private Sprite icon;

        public RedirectLinkType Type => type;
        public NullableColor CustomBackgroundColor => customBackgroundColor;

        /// <summary>
        /// Android and iOS read their own field. Any other platform gets an empty string, which
        /// makes the link unavailable.
        /// </summary>
        public string Url => ApplicationUtil.Platform switch
        {
            RuntimePlatform.Android => androidUrl,
            RuntimePlatform.IPhonePlayer => iOSUrl,
            _ => string.Empty
        };

        public bool IsAvailable => !string.IsNullOrEmpty(Url);

        public Sprite Icon => icon;
    }
}
