/*
 * Plays the open sound whenever the window model shows any window and the close sound whenever it
 * hides one, without looking at which window it is.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Windows.Audio
{
    public class WindowSoundMediator : HMediator<WindowSound>
    {
        [Inject]
        private IWindowModel windowModel;

        [Inject]
        private IAudioPlayerModel audioPlayer;

        public override void OnRegister()
        {
            windowModel.OnWindowShow += PlayOpen;
            windowModel.OnWindowHide += PlayClose;
        }

        /// <summary>
        /// Drops both handlers so that a removed mediator no longer plays sounds for later windows.
        /// </summary>
        public override void OnRemove()
        {
            windowModel.OnWindowShow -= PlayOpen;
            windowModel.OnWindowHide -= PlayClose;
        }

        private void PlayOpen(Window window)
        {
            audioPlayer.PlaySfx(SfxType.OpenWindow);
        }

        private void PlayClose(Window window)
        {
            audioPlayer.PlaySfx(SfxType.CloseWindow);
        }
    }
}
