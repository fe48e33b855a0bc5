using CalsaLio.Audio.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Audio.Implementation
{
    /// <summary>
    /// Sfx and music switches, on by default. Init reads the saved values; a switch with save false
    /// lasts for this session only.
    /// </summary>
    [UsedImplicitly]
    public class AudioSettingsModel : IAudioSettingsModel
    {
        private readonly BoolPP sfxSaved = new BoolPP("CalsaLio.Audio.SfxEnabled", true);
        private readonly BoolPP musicSaved = new BoolPP("CalsaLio.Audio.MusicEnabled", true);

        public bool SfxEnabled { get; private set; } = true;
        public bool MusicEnabled { get; private set; } = true;

        public void Init()
        {
            SfxEnabled = sfxSaved;
            MusicEnabled = musicSaved;
        }

        public void SwitchSfx(bool mode, bool save = true)
        {
            SfxEnabled = mode;
            if (save)
            {
                sfxSaved.Value = mode;
            }
        }

        public void SwitchMusic(bool mode, bool save = true)
        {
            MusicEnabled = mode;
            if (save)
            {
                musicSaved.Value = mode;
            }
        }
    }
}
