/*
 * Opens a new settings window on each click.
 */
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
    public class SettingsButtonMediator : HButtonMediator<SettingsButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick()
        {
            windowFactory.CreateWindow<SettingsWindow>().Show(0);
        }
    }
}
