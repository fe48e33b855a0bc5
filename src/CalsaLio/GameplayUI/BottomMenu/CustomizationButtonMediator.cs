using CalsaLio.Economy.Customization;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Opens a new customization window on each click.
    /// </summary>
    public class CustomizationButtonMediator : HButtonMediator<CustomizationButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick() => windowFactory.CreateWindow<CustomizationWindow>().Show();
    }
}
