using CalsaLio.Analytics;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
	/// <summary>
	/// Asks the analytics backends to erase the player's data.
	/// </summary>
	public class ClearDataButtonMediator : HButtonMediator<ClearDataButton>
	{
		[Inject] private IClearData clearData;

		protected override void OnClick() => clearData.ClearData();
	}
}
