/*
 * A view that paints the Graphic on its own object with a given colour and passes the same colour
 * on through OnChangeColor, so listeners can follow whatever UIColorMediator applies.
 */
using CalsaLio.GameplayUI.Config;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Utils
{
    /// <summary>
    /// Paints its Graphic with the theme colour of its type.
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    public class UIColor : View
    {
        public event UnityAction<Color> OnChangeColor;

        [SerializeField] private GameplayUIColorType type;
        public GameplayUIColorType Type => type;

        public void SetColor(Color color)
        {
            GetComponent<Graphic>().color = color;
            OnChangeColor.Dispatch(color);
        }
    }
}
