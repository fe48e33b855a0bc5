using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Utils
{
    /// <summary>
    /// Applies the theme sprite of the view's type; a type without an entry keeps its own sprite.
    /// </summary>
    public class UISpriteMediator : HMediator<UISprite>
    {
        [Inject] private IConfigService configService;

        public override void OnRegister()
        {
            var data = configService.GetConfig<GameplayUIThemeConfig>().GetSprite(View.Type);
            if (data != null)
                View.SetSprite(data.sprite);
        }
    }
}
