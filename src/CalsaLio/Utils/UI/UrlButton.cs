using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Utils.UI
{
    /// <summary>
    /// Button that opens its address on click.
    /// </summary>
    public class UrlButton : HButton
    {
        [SerializeField] private string url;

        protected override void Awake()
        {
            base.Awake();
            OnClick += () => Application.OpenURL(url);
        }
    }
}
