using CalsaLio.Audio.API;

namespace CalsaLio.Strange.Audio
{
	/// <summary>
	/// Plays the click sound for every click of the button it is bound to.
	/// </summary>
	public class HButtonSoundMediator : HButtonMediator<HButton>
	{
		[Inject]
		private IAudioPlayerModel audioPlayer;

		protected override void OnClick()
		{
			audioPlayer.PlaySfx(SfxType.ButtonClick);
		}
	}
}
