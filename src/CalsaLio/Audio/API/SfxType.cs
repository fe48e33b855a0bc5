namespace CalsaLio.Audio.API
{
    /// <summary>
    /// The framework's own sounds, played by IAudioPlayerModel.PlaySfx(SfxType).
    /// </summary>
    public enum SfxType
    {
        ButtonClick,
        OpenWindow,
        CloseWindow
    }
}
