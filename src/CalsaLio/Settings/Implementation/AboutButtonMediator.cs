/*
 * Each click has the window factory create a new About window, which is shown at once.
 */
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings.Implementation
{
	/// <summary>
	/// Opens the About window.
	/// </summary>
	public class AboutButtonMediator : HButtonMediator<AboutButton>
	{
		[Inject] private WindowFactory windowFactory;

		protected override void OnClick() => windowFactory.CreateWindow<AboutWindow>().Show();
	}
}
