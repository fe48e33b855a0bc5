/*
 * Maps each settings-window view type to the mediators that drive it in the running context.
 */
using CalsaLio.Settings.API;
using CalsaLio.Settings.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Settings.ContextBinding
{
	/// <summary>
	/// Binds the settings window's switches and buttons; each button also gets the click sound.
	/// </summary>
	public class BindSettingsWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<MusicSwitch>().ToMediator<MusicSwitchMediator>();
			mediationBinder.BindView<SfxSwitch>().ToMediator<SfxSwitchMediator>();
			// Switch and toggle share one mediator, which works on whatever HToggle it finds on
			// the object.
			mediationBinder.BindView<AdsConsentSwitch>().ToMediator<AdsConsentMediator>();
			mediationBinder.BindView<AdsConsentToggle>().ToMediator<AdsConsentMediator>();
			// Each extra ToMediator adds another mediator to the same view, so a click runs the
			// action and also plays the sound.
			mediationBinder.BindView<AboutButton>().ToMediator<AboutButtonMediator>().ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<PrivacyPolicyButton>().ToMediator<PrivacyPolicyButtonMediator>().ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<ClearDataButton>().ToMediator<ClearDataButtonMediator>().ToMediator<HButtonSoundMediator>();
			// Only the click sound is bound for this button here.
			mediationBinder.BindView<ContactButton>().ToMediator<HButtonSoundMediator>();
		}
	}
}
