/*
 * Mirrors the music setting: the switch starts from the model's current value at registration, and
 * each click passes the new value to the model.
 */
using CalsaLio.Audio.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
	/// <summary>
	/// Shows and switches the music setting.
	/// </summary>
	public class MusicSwitchMediator : HToggleMediator<MusicSwitch>
	{
		[Inject] private IAudioSettingsModel audioSettings;

		public override void OnRegister()
		{
			Setup(audioSettings.MusicEnabled);
			base.OnRegister();
		}

		protected override void OnClick(bool value) => audioSettings.SwitchMusic(value);
	}
}
