/*
 * Init-sequence step that loads the saved sfx and music switches; before it runs, both read as on.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Implementation
{
    public class InitAudioSettingsCommand : HCommand
    {
        [Inject]
        private IAudioSettingsModel audioSettings;

        public override void Execute()
        {
            audioSettings.Init();
        }
    }
}
