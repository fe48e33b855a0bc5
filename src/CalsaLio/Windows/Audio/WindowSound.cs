using strange.extensions.mediation.impl;

namespace CalsaLio.Windows.Audio
{
    /// <summary>
    /// Scene view of the window system: its mediator plays the open and close sounds of every window.
    /// </summary>
    public class WindowSound : View
    {
    }
}
