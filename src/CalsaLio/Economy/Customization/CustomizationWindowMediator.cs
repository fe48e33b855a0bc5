/*
 * Fills the customization window when its mediator registers. It walks the economy config's
 * categories and their items in order, and gives each item's id and its icon from the economy
 * model to the window.
 */
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
	/// <summary>
	/// Adds one item button per catalogue item, category by category.
	/// </summary>
	public class CustomizationWindowMediator : HMediator<CustomizationWindow>
	{
		[Inject] private IConfigService configService;
		[Inject] private IEconomyModel economy;

		public override void OnRegister()
		{
			foreach (var category in configService.GetConfig<EconomyConfig>().itemCategories)
			{
				foreach (var item in category.items)
				{
					var id = new CustomizationID(category.id, item.id);
					View.AddItem(id, economy.GetCustomizationIcon(id));
				}
			}
		}
	}
}
