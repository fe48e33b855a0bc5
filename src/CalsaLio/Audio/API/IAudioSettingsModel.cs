/*
 * Declares Init, on and off switches for effects and music, and read-only flags for each state;
 * the save argument defaults to true.
 */
namespace CalsaLio.Audio.API
{
    public interface IAudioSettingsModel
    {
        void Init();
        void SwitchSfx(bool mode, bool save = true);
        void SwitchMusic(bool mode, bool save = true);
        bool SfxEnabled { get; }
        bool MusicEnabled { get; }
    }
}
