using CalsaLio.GameplayUI.Config;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Utils
{
    /// <summary>
    /// Shows the theme sprite of its type on its Image.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class UISprite : View
    {
        [SerializeField] private GameplayUISpriteType type;
        public GameplayUISpriteType Type => type;

        public void SetSprite(Sprite sprite) => GetComponent<Image>().sprite = sprite;
    }
}
