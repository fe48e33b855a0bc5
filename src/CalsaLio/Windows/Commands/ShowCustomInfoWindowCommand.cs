/*
 * Builds a fresh InfoWindow through the factory, fills it with the injected data, then shows it.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.API;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;

namespace CalsaLio.Windows.Commands
{
    /// <summary>
    /// Shows a new InfoWindow with the signal's data.
    /// </summary>
    public class ShowCustomInfoWindowCommand : HCommand
    {
        [Inject]
        private InfoWindowData windowData;

        [Inject]
        private WindowFactory windowFactory;

        public override void Execute()
        {
            var window = windowFactory.CreateWindow<InfoWindow>();
            // Filled before Show, so the window opens with its title, text and buttons already
            // set.
            window.Instance.InitWindow(windowData);
            window.Show();
        }
    }
}
