using CalsaLio.Economy.Customization;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Economy
{
	/// <summary>
	/// Binds the customization window, its item buttons and the retention gift button.
	/// </summary>
	public class BindCustomizationWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<CustomizationWindow>().ToMediator<CustomizationWindowMediator>();
			mediationBinder.BindView<CustomizationItemButton>().ToMediator<CustomizationItemMediator>().ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<RetentionBonusButton>().ToMediator<RetentionBonusMediator>().ToMediator<HButtonSoundMediator>();
		}
	}
}
