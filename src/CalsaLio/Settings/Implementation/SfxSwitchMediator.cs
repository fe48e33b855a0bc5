/*
 * Mirrors the sound effects setting: the switch starts from the model's current value at
 * registration, and each click passes the new value to the model.
 */
using CalsaLio.Audio.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
	/// <summary>
	/// Shows and switches the sound effects setting.
	/// </summary>
	public class SfxSwitchMediator : HToggleMediator<SfxSwitch>
	{
		[Inject] private IAudioSettingsModel audioSettings;

		public override void OnRegister()
		{
			Setup(audioSettings.SfxEnabled);
			base.OnRegister();
		}

		protected override void OnClick(bool value) => audioSettings.SwitchSfx(value);
	}
}
