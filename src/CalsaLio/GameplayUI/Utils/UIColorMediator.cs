using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Utils
{
    /// <summary>
    /// Applies the theme colour of the view's type; a type without an entry keeps its own colour.
    /// </summary>
    public class UIColorMediator : HMediator<UIColor>
    {
        [Inject] private IConfigService configService;

        public override void OnRegister()
        {
            var data = configService.GetConfig<GameplayUIThemeConfig>().GetColor(View.Type);
            if (data != null)
                View.SetColor(data.color);
        }
    }
}
